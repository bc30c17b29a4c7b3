/// <summary>
/// 支付渠道. The names are the channel strings of the payment messages: Payment sends
/// ToString() as payment_channel, and PaymentInfo.GetProduceIDByChannel parses each
/// produce_id channel with Enum.Parse and skips a channel not listed here.
/// </summary>
public enum PaymentChannelType
{
    none,
    googleiap,
}
