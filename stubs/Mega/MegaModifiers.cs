// Stands in for MegaFiers' modifiers (MegaStretch, MegaModifyObject): mesh deformers, here holders of their settings.
using UnityEngine;

/// <summary>Squash-and-stretch modifier; amount is the stretch (negative squashes). No mesh is deformed here.</summary>
public class MegaStretch : MonoBehaviour
{
	public float amount;
}

/// <summary>Applies the object's modifiers to its mesh when enabled; there is no mesh here.</summary>
public class MegaModifyObject : MonoBehaviour
{
}
