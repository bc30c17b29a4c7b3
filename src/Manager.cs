/*
 * Init runs the overridable InitEvent hook and returns this; Reset is empty.
 */
using UnityEngine;
public class Manager : IManager
{
    public virtual IManager Init()
    {
        InitEvent();
        return this;
    }

    protected virtual void InitEvent() { }

    public virtual void Reset() { }
}
