using UnityEngine;

/// <summary>
/// Uses only the base container behaviour.
/// </summary>
public class GenerRSContainer : AssetContainer
{
}
