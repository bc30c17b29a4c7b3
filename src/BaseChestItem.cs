/// <summary>
/// 宝箱基础组件
/// </summary>
public class BaseChestItem : BaseUI
{

    public BaseChestItem()
    {

    }
}
