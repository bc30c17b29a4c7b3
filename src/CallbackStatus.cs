/// <summary>
/// SDK回调结果. The SDK posts the member name as a string (parsed with Enum.Parse); kFail comes
/// first so an unset status is a failure.
/// </summary>
public enum CallbackStatus
{
    kFail,
    kSuccess,
}
