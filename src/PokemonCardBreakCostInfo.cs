//卡牌突破消耗：与升级消耗相同的消耗列表，外加突破时的技能等级
public class PokemonCardBreakCostInfo : PokemonCardUpCostInfo
{
	/// <summary>
	/// Parsed from the table's level key; GetPokeCardBreakInfo matches it against the current skill
	/// level.
	/// </summary>
	public int BreakLv;
}
