/// <summary>
/// 会员特权: one feature of a membership card from the VIP config, its tag and its factor.
/// </summary>
public class MallVipFeatureInfo
{
    public int FeatureTag;
    public int Factor;

    public MallVipFeatureInfo(int featureTag, int factor)
    {
        FeatureTag = featureTag;
        Factor = factor;
    }
}
