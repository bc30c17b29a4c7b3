/// <summary>
/// 技能描述中 [Damage_Type:N] 之类的伤害类型标记。It stands for the damage type number of the
/// config's damage tables and converts to that int, so it can be passed where the getters take a
/// damage type: N normal 1, P poison 2, C curse 3, F fright 4, T fatigue 5, R reflect 6, K kill 7,
/// I ignore-shield 8; Null is 0, a type no table holds.
/// </summary>
public struct CardType
{
	public static readonly CardType Null = new CardType(0);
	public static readonly CardType N = new CardType(1);
	public static readonly CardType P = new CardType(2);
	public static readonly CardType C = new CardType(3);
	public static readonly CardType F = new CardType(4);
	public static readonly CardType T = new CardType(5);
	public static readonly CardType R = new CardType(6);
	public static readonly CardType K = new CardType(7);
	public static readonly CardType I = new CardType(8);

	private readonly int _dmgType;

	private CardType(int dmgType)
	{
		_dmgType = dmgType;
	}

	public static implicit operator int(CardType type)
	{
		return type._dmgType;
	}
}
