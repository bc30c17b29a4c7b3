/// <summary>
/// What Kernel keeps in its manager list: Init sets a manager up and returns it, so the list can
/// be written as calls; Reset puts it back to its state before login.
/// </summary>
public interface IManager
{
    IManager Init();

    void Reset();
}
