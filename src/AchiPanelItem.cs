/*
 * Drives one achievement cell of the newer achievement panel in two modes. UpdateItem shows an
 * achievement at the player's current difficulty, while UpdatePopItem shows one specific
 * difficulty level of the cell currently selected in the parent panel. Both read live progress
 * from AchiManager and set the buttons, lock, done marker and one of three level effects. Clicking
 * the cell reports it to the parent panel, and the reward button sends a claim request and, on
 * success, shows the award panel and adds the level's points. Init must run before a click or a
 * popup update, since both go through the stored parent panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchiPanelItem : BaseUI
{
    public Text TextName;
    public Image ImageBadge;
    public Image ImageBadgeBG;
    public Text TextCondition;
    public Text TextProgress;
    public Button BtnRewardGet;
    public Button BtnItem;
    public GameObject RedPointGO;
    public GameObject LockObjGO;
    public GameObject HasDoneGO;
    private AchiPanelNew _parAchiPanel;

    public GameObject EffectAchiLevel1;
    public GameObject EffectAchiLevel2;
    public GameObject EffectAchiLevel3;

    public Material[] AllMater;

    public AchiConfigData CacheInfo { get; private set; } 
    public AchiConfigData.AchiDifData CacheDifData { get; private set; }    

    public void Init(AchiPanelNew pal)
    {
        _parAchiPanel = pal;
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnRewardGet.onClick.AddListener(() =>
        {
            var curInfo = AchiManager.Ins.GetAchiInfo(CacheInfo.AchiTag);
            // The level data is taken before the request, so the award panel shows the reward for
            // the same difficulty that is sent.
            var tempData = CacheInfo.GetDiftDataByTag(curInfo.CurDift);
            AchiManager.Ins.RPCTaskEarnAchReward(CacheInfo.AchiTag, curInfo.CurDift, (ack) =>
            {
                var newAck = ack as SprotoType.c2s.task_earn_achievement_reward.response;
                // Nothing happens on a failed result, and this cell is not refreshed inside the
                // callback.
                if(newAck.result)
                {
                    UIManager.Instance.ShowUI<GeneralAwardPanel>(true, tempData.DiftReward);
                    InfoManager.Instance.CurPlayerInfo.AddAchiScore(tempData.RewardAchiScore, true);
                }
            });
        });

        BtnItem.onClick.AddListener(() =>
        {
            _parAchiPanel.OnAchiItemSlt(this);
        });
    }

    public void UpdateItem(AchiConfigData info)
    {
        CacheInfo = info;
        TextName.text = info.AchiName;
        TextCondition.text = info.AchiDes;
        var achievementInfo = AchiManager.Ins.GetAchiInfo(info.AchiTag);
        // Without a player record, the first difficulty (tag 0) is shown; otherwise the data for
        // the player's current difficulty is shown.
        var temDft = achievementInfo == null ? info.GetDiftDataByTag(0) : info.GetDiftDataByTag(achievementInfo.CurDift);
        var curProcess = achievementInfo == null ? 0 : achievementInfo.CurProcess;
        // The shown maximum falls back to 999 when the config has no data for that difficulty.
        var maxProcess = temDft == null ? 999 : temDft.MaxPoregress;
        TextProgress.text = string.Format("{0}/{1}", curProcess, maxProcess);
        LockObjGO.SetActive(false);
        if (achievementInfo != null)
        {
            // The reward button replaces the cell button once progress reaches the maximum, e.g.
            // 10/10 or 12/10 shows the claim button.
            bool showbtn = achievementInfo.CurProcess >= maxProcess;
            BtnRewardGet.gameObject.SetActive(showbtn);
            BtnItem.gameObject.SetActive(!showbtn);

            EffectAchiLevel1.SetActive(false);
            EffectAchiLevel2.SetActive(false);
            EffectAchiLevel3.SetActive(false);
            // The effect follows the current difficulty: 1, 2 and 3 light the first, second and
            // third effect, and 0 or any other value leaves all three off.
            if (achievementInfo.CurProcess >= maxProcess)
            {
                switch (achievementInfo.CurDift)
                {
                    case 0:
                        EffectAchiLevel1.SetActive(false);
                        EffectAchiLevel2.SetActive(false);
                        EffectAchiLevel3.SetActive(false);
                        break;
                    case 1:
                        EffectAchiLevel1.SetActive(true);
                        EffectAchiLevel2.SetActive(false);
                        EffectAchiLevel3.SetActive(false);
                        break;
                    case 2:
                        EffectAchiLevel1.SetActive(false);
                        EffectAchiLevel2.SetActive(true);
                        EffectAchiLevel3.SetActive(false);
                        break;
                    case 3:
                        EffectAchiLevel1.SetActive(false);
                        EffectAchiLevel2.SetActive(false);
                        EffectAchiLevel3.SetActive(true);
                        break;
                }
            }

            // A completed achievement overrides the above: progress reads full, e.g. "10/10", and
            // the claim button is hidden in favour of the cell button.
            if(achievementInfo.Complete)
            {
                TextProgress.text = string.Format("{0}/{1}", maxProcess, maxProcess);
                BtnItem.gameObject.SetActive(true);
                BtnRewardGet.gameObject.SetActive(false);
            }

            if(temDft != null)
            {
                ImageBadge.sprite = GenericResourceManager.Instance.GetAchiIcon(achievementInfo.AchiTag);
                ImageBadgeBG.sprite = GenericResourceManager.Instance.GetAchiDifBGIcion(achievementInfo.CurDift);
            }
            
        }
        else
        {
            BtnItem.gameObject.SetActive(true);
            BtnRewardGet.gameObject.SetActive(false);
        }
        if(RedPointGO != null)
        {
            RedPointGO.SetActive(AchiManager.Ins.CanAAchiFinish(info.AchiTag));
        }

        // The done marker shows only when the player has reached this data's difficulty and
        // progress meets that level's maximum.
        if(achievementInfo == null || temDft == null)
        {
            HasDoneGO.SetActive(false);
        }
        else
        {
            bool lockobj = achievementInfo.CurDift < temDft.DiftTag;
            HasDoneGO.SetActive(!lockobj && achievementInfo.CurProcess >= temDft.MaxPoregress);
        }
        
    }


    /// <summary>
    /// The parent panel's selected item must be set, as the name, icon, description and progress
    /// all come from it.
    /// </summary>
    public void UpdatePopItem(AchiConfigData.AchiDifData info)
    {
        CacheDifData = info;
        TextName.text = _parAchiPanel.CurSltItem.CacheInfo.AchiName;
        ImageBadge.sprite = GenericResourceManager.Instance.GetAchiIcon(_parAchiPanel.CurSltItem.CacheInfo.AchiTag);
        ImageBadgeBG.sprite = GenericResourceManager.Instance.GetAchiDifBGIcion(info.DiftTag);
        TextCondition.text = _parAchiPanel.CurSltItem.CacheInfo.AchiDes;
        var achievementInfo = AchiManager.Ins.GetAchiInfo(_parAchiPanel.CurSltItem.CacheInfo.AchiTag);
        var curProcess = achievementInfo == null ? 0 : achievementInfo.CurProcess;
        // Progress is capped for display, e.g. 15 against a level maximum of 10 reads "10/10".
        if(curProcess > info.MaxPoregress)
        {
            curProcess = info.MaxPoregress;
        }
        TextProgress.text = string.Format("{0}/{1}", curProcess, info.MaxPoregress);
        BtnItem.gameObject.SetActive(false);
        BtnRewardGet.gameObject.SetActive(false);
        // With no player record, every level is shown locked; otherwise, levels above the player's
        // current difficulty are locked.
        if (achievementInfo == null)
        {
            LockObjGO.SetActive(true);
            HasDoneGO.SetActive(false);
        }
        else
        {
            bool showLock = achievementInfo.CurDift < info.DiftTag;
            LockObjGO.SetActive(showLock);
            HasDoneGO.SetActive(!showLock && achievementInfo.CurProcess >= info.MaxPoregress);
        }
        
        if (RedPointGO != null)
        {
            RedPointGO.SetActive(false);
        }
        EffectAchiLevel1.SetActive(false);
        EffectAchiLevel2.SetActive(false);
        EffectAchiLevel3.SetActive(false);
        // Here the effect follows the shown level's tag rather than the player's difficulty, and
        // it lights only once progress meets that level's maximum.
        if (achievementInfo != null && achievementInfo.CurProcess >= info.MaxPoregress)
        {
            switch (info.DiftTag)
            {
                case 0:
                    EffectAchiLevel1.SetActive(false);
                    EffectAchiLevel2.SetActive(false);
                    EffectAchiLevel3.SetActive(false);
                    break;
                case 1:
                    EffectAchiLevel1.SetActive(true);
                    EffectAchiLevel2.SetActive(false);
                    EffectAchiLevel3.SetActive(false);
                    break;
                case 2:
                    EffectAchiLevel1.SetActive(false);
                    EffectAchiLevel2.SetActive(true);
                    EffectAchiLevel3.SetActive(false);
                    break;
                case 3:
                    EffectAchiLevel1.SetActive(false);
                    EffectAchiLevel2.SetActive(false);
                    EffectAchiLevel3.SetActive(true);
                    break;
            }
        }

    }

}
