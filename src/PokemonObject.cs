/*
 * Renders one pet card in the library grid from a PokemonInfo and forwards its click to the owning
 * PokemonPanel, which Init must set before any click. UpdateData sets the head icon, the displayed
 * level with an awake-coloured outline, power, frame sprites, HP, name and special icons. It then
 * switches between the owned layout and a locked layout that has an unlock-item progress bar.
 * Awake levels 0 to 6 map to inspector colours, and any other value falls back to white.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


/// <summary>
/// 宠物图标上的对象
/// </summary>
public class PokemonObject : BaseUI
{
    public Text TextLV;          //文字 等级
    public Text TextHp;          //文字 Hp
    public Text TextName;        //文字 宠物名称
    public Text TextPokemonPower;//文字 宠物战力
    public Image ImageHeadIcon;  //图像 头像
    public Image[] ImageSpec;    //图像 特效显示
    public Button BtnPokeClick;  //按钮 点击

    [Header("文字颜色")]
    public Color AwakeLevel0;
    public Color AwakeLevel1;
    public Color AwakeLevel2;
    public Color AwakeLevel3;
    public Color AwakeLevel4;
    public Color AwakeLevel5;
    public Color AwakeLevel6;

    public Color AwakeName0;
    public Color AwakeName1;
    public Color AwakeName2;
    public Color AwakeName3;
    public Color AwakeName4;
    public Color AwakeName5;
    public Color AwakeName6;

    /// <summary>
    /// This is a floor for the displayed level only: TextLV shows the larger of the real level and
    /// this value. With 4, a level-2 pet shows 4 and a level-7 pet shows 7, while HP still uses the
    /// real level.
    /// </summary>
    public int UnlockDisplayLevel = 4;//策划的决策 显示的宠物等级下限

    [Header("觉醒卡牌框配置")]
    public AwakePokemonFrame[] AwakeFrameDict;//觉醒卡牌框配置  key为觉醒等级 value为框的名字
    public Image PokemonFrameBG; //宠物卡片background框
    public Image PokemonFrameFG; //宠物卡片foreground框

    #region 界面节点优化
    [Header("New")]
    public GameObject PowerNumGO;//战力值相关
    public GameObject PowerNumUnlockGO;
    public GameObject NotHasTextGO;//未拥有 文字显示
    public GameObject SliderGO;//解锁进度条
    public GameObject CharsObjGO;
    public GameObject ImageGreyParGO;
    public GameObject LeveParGO;//等级相关

    public GameObject RedPointGO;//红点

    [Header("Eft")]
    public GameObject SliderLockEftGO;//进度条锁特效
    public Slider CurUnlockSlider;//进度条 滑动条
    public Text TextSliderDes;//进度条 文字
    #endregion

    /// <summary>
    /// PokemonPanel writes the scroll area's world bounds into these materials as _MinX, _MinY,
    /// _MaxX and _MaxY.
    /// </summary>
    public Material[] AllMater;

    private PokemonInfo _curInfo;               //保存当前的图标信息
    public PokemonInfo CurInfo {
        get {
            return _curInfo;
        }
    }
    private PokemonPanel _panel;                //所属面板

    public void Init(PokemonPanel panel)
    {
        this._panel = panel;
    }
    protected override void InitEvent()
    {
        base.InitEvent();
        this.BtnPokeClick.onClick.AddListener(() => {
            GuideManager.Instance.DispatchGuideTriggerEvent(GuideTriggerEventType.kOnClickPokemonItem);
            // The guide trigger fires before the panel handles the selection, and handling the
            // selection hides the panel.
            this._panel.OnPokemonObjSlt(this);
        });
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    /// <summary> 更新数据显示 </summary>
    public void UpdateData(PokemonInfo info)
    {
        this._curInfo = info;
        // The icon id packs tag and rank in decimal, so tag 12 with rank 3 gives 123.
        int iconId = info.PokemonTag * 10 + info.PokemonRank;
        this.ImageHeadIcon.sprite = GenericResourceManager.Instance.GetIcon(iconId.ToString());

        this.TextLV.text = Mathf.Max(info.PokeLevel, this.UnlockDisplayLevel).ToString();
        Outline outLine = this.TextLV.GetComponent<UnityEngine.UI.Outline>();
        if (outLine != null)
            outLine.effectColor = this.GetAwakeLevelCol(info.PokeAwake);
        this.TextPokemonPower.text = InfoManager.CalculatePokemonPower(info).ToString();

        AwakePokemonFrame frameCtr = null;
        for (int i = 0; i < this.AwakeFrameDict.Length; i++)
        {
            if (this.AwakeFrameDict[i].Awake == info.PokeAwake)
            {
                frameCtr = this.AwakeFrameDict[i];
                break;
            }
        }
        if (frameCtr != null)
        {
            this.PokemonFrameBG.sprite = GenericResourceManager.Instance.GetSprite(frameCtr.FrameBGTag);
            this.PokemonFrameFG.sprite = GenericResourceManager.Instance.GetSprite(frameCtr.FrameFGTag);
        }
        #region 策划需求修改 显示未解锁宠物的生命


        //显示Hp
        PokemonConfigData pokeConfig = PokemonDataConfig.Instance.GetPokemonConfigDataByPokeTag(info.PokemonTag);
        if (pokeConfig != null)
        {
            // HP is read at the real level, so a locked pet still shows a value taken from its
            // config.
            this.TextHp.text = pokeConfig.GetPokeHpByLv(info.PokeLevel).ToString();
        }
        #endregion

        #region 更改图标命名规则

        //显示名字 强化值 名字颜色 特效图标

        try
        {
            // Any exception from the name, colour or icon lookups is caught below and ignored. The
            // fields not yet set keep what the card showed before.
            ClientPokeConfigData clientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
            if (clientData != null)
            {
                string pokeName = clientData.GetNameByRank(info.PokemonRank);
				// Strength appears only when positive: 3 adds the suffix "+3", and 0 or less adds
				// nothing.
				string strength = info.PokemonStrenth <= 0 ? string.Empty : string.Format("+{0}", info.PokemonStrenth);
                this.TextName.text = GameMsgManager.GetMsg("pockmon_name", pokeName)+strength;
                this.TextName.color = GetAwakeNameCol(info.PokeAwake);
                // Only as many special icons are set as both the config list and the image array
                // allow, and the remaining images keep their old sprites.
                for (int i = 0; i < Mathf.Min(clientData.PokeIconSpecial.Count,this.ImageSpec.Length); i++)
                {
                    ImageSpec[i].sprite = GenericResourceManager.Instance.GetPokeSuperIcon((GameConst.PokeIconTag)clientData.PokeIconSpecial[i]);
                }
            }
        }
        catch (System.Exception)
        {
        }
        #endregion
        #region 加入解锁code

        // A level above 0 counts as owned, and 0 or below shows the locked layout.
        bool hasUnlock = info.PokeLevel > 0;
        bool unlockConditionMet = false;

        PowerNumGO.SetActive(hasUnlock);
        SliderGO.SetActive(!hasUnlock);
        CharsObjGO.SetActive(hasUnlock);

        //显示宠物的解锁进度（对应解锁道具）
        if (!hasUnlock)
        {
            int unLockCount = 0;
            int curItemCount = 0;
            // Without unlock cost config, both counts stay 0. Without the player item, only the
            // held count stays 0.
            ItemInfo tempItem = PokemonUnlockCostConfig.Ins.GetPokeUnlockItemInfo(info.PokemonTag);
            if (tempItem != null)
            {
                unLockCount = tempItem.ItemCount;
                PlayerItemInfo curItem = InfoManager.Instance.GetPlayerItemByTag(tempItem.ItemTag);
                if (curItem != null)
                {
                    curItemCount = curItem.ItemNum;
                }
            }

            //更新解锁滑动条上的文字信息
            CurUnlockSlider.value = (float)curItemCount / (float)unLockCount;

            // Example: holding 3 of a required 10 gives slider value 0.3 and text 3/10.
            TextSliderDes.text = string.Format("{0}/{1}", curItemCount, unLockCount);
            // Holding at least the needed count counts as ready here, as in the panel's sort (>=).
            unlockConditionMet = curItemCount >= unLockCount;
        }

        LeveParGO.SetActive(hasUnlock);
        // There are three states. Owned cards show neither grey nor the lock effect. Locked but
        // affordable cards show the lock effect without grey. Locked and unaffordable cards are
        // greyed and show the unlock power node.
        Util.SetUIWidgetGrey(ImageGreyParGO, !hasUnlock && !unlockConditionMet);
        SliderLockEftGO.SetActive(!hasUnlock && unlockConditionMet);
        PowerNumUnlockGO.SetActive(!hasUnlock && !unlockConditionMet);

        #endregion
        //锁定时图标的下方显示的文字
        NotHasTextGO.SetActive(!hasUnlock);
        // Looks up a per-pet lock text key. When the lookup returns the key unchanged, the shared
        // default text is shown instead.
        string key = string.Format("text_pokemon_lock_{0}", _curInfo.PokemonTag);
        string msg = GameMsgManager.GetMsg("pokemon_library", key);
        if (key == msg)
        {
            NotHasTextGO.GetComponent<Text>().text = GameMsgManager.GetMsg("pokemon_library", "text_pokemon_lock_default");
        }
        else
        {
            NotHasTextGO.GetComponent<Text>().text = msg;
        }

        if (RedPointGO != null)
        {
            RedPointGO.SetActive(PockmonManager.Ins.JudgeRedPointState(info));
        }
    }

    /// <summary>
    /// 取得宠物觉醒等级颜色
    /// </summary>
    private Color GetAwakeLevelCol(int awake)
    {
        switch (awake)
        {
            case 0: return this.AwakeLevel0;
            case 1: return this.AwakeLevel1;
            case 2: return this.AwakeLevel2;
            case 3: return this.AwakeLevel3;
            case 4: return this.AwakeLevel4;
            case 5: return this.AwakeLevel5;
            case 6: return this.AwakeLevel6;
        }
        return Color.white;
    }
    /// <summary>
    /// 取得宠物名字颜色
    /// </summary>
    private Color GetAwakeNameCol(int awake)
    {
        switch (awake)
        {
            case 0: return this.AwakeName0;
            case 1: return this.AwakeName1;
            case 2: return this.AwakeName2;
            case 3: return this.AwakeName3;
            case 4: return this.AwakeName4;
            case 5: return this.AwakeName5;
            case 6: return this.AwakeName6;
        }
        return Color.white;
    }
    /// <summary>
    /// Serializable so the frame table can be filled in the inspector as an array.
    /// </summary>
    [Serializable]
    public class AwakePokemonFrame
    {
        public int Awake;//宠物觉醒等级
        public string FrameBGTag;//宠物卡片背景框
        public string FrameFGTag;//宠物卡片前景框
    }
}
