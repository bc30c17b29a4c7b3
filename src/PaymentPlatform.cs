/// <summary>
/// 支付平台. Payment sends ToString() as payment_platform, so the names are the wire strings.
/// </summary>
public enum PaymentPlatform
{
    android,
}
