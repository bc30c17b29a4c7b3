/// <summary>
/// Something that holds loaded assets or references and frees them on Release.
/// </summary>
public interface IReleasable
{
    void Release();
}
