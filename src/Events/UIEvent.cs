namespace Events
{
    /// <summary>
    /// Event keys of the single-player level screens, in EventDispatcher's number key space.
    /// </summary>
    public enum UIEvent
    {
        /// <summary>
        /// The level list redraws: SigChildPanelNew listens as
        /// NotifyTypes.SingleGymUpdatePlayerInfoWithPreSlt.
        /// </summary>
        kRefreshSingleModeLvList = (int)NotifyTypes.SingleGymUpdatePlayerInfoWithPreSlt,
        kRefreshSingleLvDesItems = 31001,
    }
}
