/// <summary>
/// 订单状态, as fetch_payment_request_status answers it: Payment parses the status string with
/// Enum.Parse, and a string it can't parse counts as CLOSE.
/// </summary>
public enum PaymentStatus
{
    /// <summary> 订单已创建，尚未支付</summary>
    START,
    /// <summary> 签名校验失败</summary>
    SIGNERROR,
    /// <summary> 订单关闭</summary>
    CLOSE,
    /// <summary> 支付成功</summary>
    SUCCESS,
}
