using UnityEngine;

/// <summary>
/// 战斗指示箭头的一节，颜色由材质的 _BlendColor 决定
/// </summary>
public class AnimUnit : MonoBehaviour
{
	/// <summary>
	/// Hides every renderer of this unit by giving its blend colour zero alpha; the arrow's
	/// SetAllUnitColor brings the colour back.
	/// </summary>
	public void SetAllAlphaZero()
	{
		MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].material.SetColor("_BlendColor", new Color(1f, 1f, 1f, 0f));
		}
	}
}
