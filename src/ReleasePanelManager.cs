using static GameConst;
using UnityEngine;

/// <summary>
/// Singleton that remembers the last reward item and the battle cards whose description is open, so
/// a later tap can close them.
/// </summary>
public class ReleasePanelManager {

    private int ClickCount;
    private int ClickEXCount;
    public bool SigPopDownSta = false;

    public bool SigDoSltSta = false;

    public int SigClicKCount = 0;

    public SigPanelNew _cacheSigPanelNew;

    private static ReleasePanelManager _instance;
    private BaseUI _cacheLastReward;
    private BaseChestItem _cacheLastChestReward;
    private BattleCard3D _cacheBattleCard;
    private BattleStrokeCard3D _cacheStroBattleCard;

    public ReleasePanelManager()
    {
        ;
    }

    public static ReleasePanelManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ReleasePanelManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Sets the current release ited des reward.
    /// </summary>
    /// <param name="item">Item.</param>
    public void SetCurReleaseItedDesReward(BaseUI item)
    {
        _cacheLastReward = item;
    }

    public void SetCurReleaseItedDesReward(BaseChestItem item)
    {
        _cacheLastChestReward = item;
    }

    public void ResetCacheReleaseReward()
    {
        _cacheLastReward = null;
        _cacheLastChestReward = null;
    }

    public void SetBattleCard(BattleCard3D card)
    {
        ClickCount = 1;
        this._cacheBattleCard = card;
    }

    public void SetEXBattleCard(BattleStrokeCard3D card)
    {
        ClickEXCount = 1;
        this._cacheStroBattleCard = card;
    }

    /// <summary>
    /// Checks the has release panel.
    /// </summary>
    public void CheckHasReleasePanel()
    {
        // With an item reward cached, only the item description panel is hidden. The chest and
        // group panels are hidden only when a chest reward is cached and an item reward is not.
        if (_cacheLastReward != null)
        {
            UIManager.Instance.ShowUI<GeneralItemDescPanel>(false);
            return;
        }
        if (_cacheLastChestReward != null)
        {
            UIManager.Instance.ShowUI<GeneralChestDescPanel>(false);
            UIManager.Instance.ShowUI<GeneralItemGroupDescPanel>(false);
            return;
        }
    }

    public void CheckHasClickReleasePanel()
    {
        // The click counts act as one-shot flags. They are set to 1 when a card is stored and
        // reset to 0 after hiding, so later calls leave the layout alone until a card is set
        // again.
        if (this._cacheBattleCard != null && ClickCount == 1)
        {
            this._cacheBattleCard.GenerDesLayout.gameObject.SetActive(false);
            this.ClickCount = 0;
        }
        if (this._cacheStroBattleCard != null && ClickEXCount == 1)
        {
            this._cacheStroBattleCard.GenerDesLayout.gameObject.SetActive(false);
            this.ClickEXCount = 0;
        }
    }
}
