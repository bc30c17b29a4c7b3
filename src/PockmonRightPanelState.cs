/// <summary>
/// 图鉴右侧面板显示的页签，数值是 PokemonUpgreatePanel.LayoutGOActive 的索引
/// </summary>
public enum PockmonRightPanelState
{
	/// <summary>
	/// The awakening tab (index 3): the strength panel's "go awaken" button turns the awake toggle
	/// on and shows this page, as PockmonStrenthPanel's same button does with 3.
	/// </summary>
	EvoltState = 3,
}
