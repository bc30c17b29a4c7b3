/*
 * Shows one practice class with its localized name, lock state and done marker, and passes its
 * click to the owning class panel. UpdateItem caches the config and sets hasUnlock and hasDone,
 * which the class panel reads to enable its start button and mark rewards as got.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainGrClassItem : BaseUI
{
    public Text TextName;
    public Text TextNameSlt;
    public GameObject SltGO;
    public GameObject HasDoneGO;
    public GameObject UnLockGO;
    public Button BtnSlt;

    public bool hasUnlock;
    public bool hasDone;

    public PracticeConfigData CacheInfo { get; private set; }
    private TrainGrAllClassPanel _parPanel;

    /// <summary>
    /// Must be called before the button is clicked; TrainGrAllClassPanel calls it on every refresh.
    /// </summary>
    public void Init(TrainGrAllClassPanel panel)
    {
        _parPanel = panel;
    }

    #region override function
    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSlt.onClick.AddListener(()=> {
            _parPanel.OnClassSlt(this);
        });
    }

    #endregion

    public void UpdateItem(PracticeConfigData info)
    {
        CacheInfo = info;
        TextName.text = GameMsgManager.GetMsg("practice_ground",info.Name);
        if(TextNameSlt !=null)
        {
            TextNameSlt.text = GameMsgManager.GetMsg("practice_ground", info.Name);
        }

        // Unlocked when the player's level is at least the level that LowerGameExp maps to; e.g.
        // player level 4 against level 5 stays locked.
        hasUnlock = InfoManager.Instance.CurPlayerInfo.GetPlayerLv() >= PlayerLevelConfig.Instance.GetCurrentPlayerLevel(info.LowerGameExp);

        UnLockGO.SetActive(!hasUnlock);

        UnLockGO.GetComponentInChildren<Text>().text = GameMsgManager.GetMsg("practice_ground", "unlock_lv_des",PlayerLevelConfig.Instance.GetCurrentPlayerLevel(info.LowerGameExp));

        hasDone = PockmonManager.Ins.PraticeHasDone(info.PracticeTag);
        // The done marker appears only for classes that are both done and unlocked.
        HasDoneGO.gameObject.SetActive(hasDone && hasUnlock);

        TextName.gameObject.SetActive(hasUnlock);
        if (TextNameSlt != null)
        {
            TextNameSlt.gameObject.SetActive(hasUnlock);
        }
    }

    public void SetSltGOStat(bool show)
    {
        SltGO.SetActive(show);
    }
}
