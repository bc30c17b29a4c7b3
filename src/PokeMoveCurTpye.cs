/// <summary>
/// 精灵移动曲线的类型（曲线在界面中按类型配置）
/// </summary>
public enum PokeMoveCurTpye
{
}
