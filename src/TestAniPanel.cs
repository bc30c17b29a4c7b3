/*
 * Debug panel that loads a model into a player battle slot and plays a skill animation from it
 * against enemy slots. InitUI instantiates the model container, looks up BattleScene3D and
 * BattleArea by name, and initialises the skill, audio and resource singletons. The acting slot is
 * fixed to SelfSprings[1]. The Load button replaces the model in that slot. The Action button
 * parses the model ID, level and skill tag, then either plays a celebration animation or sets up
 * the targets and drives PokeLocalAction.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestAniPanel : BaseUI
{
    public InputField InputModleID;

    public InputField InputPokeLv;

    public InputField InputSkillTag;

    public InputField InputID;

    public Button BtnLoadModle;

    public Button BtnAction;

    public GameObject ModelContainerGO;

    [Header("特效配置预设")]
    public BattleEffectAndAniConfig CurTestConfig;

    private SpringDetail _curFormDetail;

    private BattleSceneController Controller;

    private BattleArea3D _battArea;

    // 临时添加
    private BattleModleContainer _container;

    public TestAniPanel()
    {

    }

    protected override void InitUI()
    {
        base.InitUI();
        _container = Util.Instantiate<BattleModleContainer>(ModelContainerGO, transform);
        AssetManager.Instance.InitContainer<BattleModleContainer>(_container);
        // Both objects must exist in the scene; if either is missing, Find returns null and
        // GetComponent throws.
        Controller = GameObject.Find("BattleScene3D").GetComponent<BattleSceneController>();
        _battArea = GameObject.Find("BattleArea").GetComponent<BattleArea3D>();
        // The shader bundle is requested asynchronously with no completion callback.
        ResourceManager.Instance.LoadAssetBundleAsync("game/res/shader", null);

        // for test
        _curFormDetail = _battArea.SelfSprings[1];
        PokeLocalAction.Ins.SetController(Controller);
        SkillConfig.Instance.Init();
        AudioManager.Instance.Init();
        // The target index defaults to the first enemy slot.
        InputID.text = 0.ToString();
        ResourceManager.Instance.Init();
    }

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnLoadModle.onClick.AddListener(OnBtnLoadClick);
        BtnAction.onClick.AddListener(OnBtnActionClick);
    }

    private void OnBtnActionClick()
    {
        string modleID = InputModleID.text;
        string skillTag = InputSkillTag.text;
        string pokeLv = InputPokeLv.text;
        // The fields must be non-empty. int.Parse still throws FormatException on non-numeric
        // text.
        if (string.IsNullOrEmpty(modleID) || string.IsNullOrEmpty(skillTag) || string.IsNullOrEmpty(pokeLv))
        {
            Debug.LogError("模型ID，精灵等级和技能Tag不能为空，请填写正确的数值！");
            return;
        }
        int intModleID = int.Parse(modleID);
        int intskillTag = int.Parse(skillTag);
        int intpokeLv = int.Parse(pokeLv);

        // Skill tag 100 takes a separate path that only plays the celebration animation; the model
        // ID and level are parsed but not used on it.
        if (intskillTag == 100)
        {
            BattleUtil.Instance.Init(Controller);
            BattleUtil.Instance.ShowPokeCeleAnim(_curFormDetail);
        }
        else
        {
            //初始化 PokeLocalAction 老接口
            SkillConfigData curSkillConfig = SkillConfig.Instance.GetSkillConfigDataBySkillTag(intskillTag);

            List<SpringDetail> targetSpringDetail = new List<SpringDetail>();
            // A skill that needs a selected target hits one enemy slot chosen by InputID. An index
            // outside 0–2 falls back to 0, so an input of 5 targets slot 0. Other skills hit all
            // three enemy slots.
            if (curSkillConfig.IsNeedSltTarget())
            {
                int springIndex = int.Parse(InputID.text);
                // 暂时
                if (springIndex < 0 || springIndex > 2)
                {
                    springIndex = 0;
                }
                _battArea.EnermySprings[springIndex].SetBattlePokeInfo(new BattlePokeInfo(false, 1130));
                targetSpringDetail.Add(_battArea.EnermySprings[springIndex]);
            }
            else
            {
                _battArea.EnermySprings[0].SetBattlePokeInfo(new BattlePokeInfo(false, 1130));
                targetSpringDetail.Add(_battArea.EnermySprings[0]);
                _battArea.EnermySprings[1].SetBattlePokeInfo(new BattlePokeInfo(false, 1130));
                targetSpringDetail.Add(_battArea.EnermySprings[1]);
                _battArea.EnermySprings[2].SetBattlePokeInfo(new BattlePokeInfo(false, 1130));
                targetSpringDetail.Add(_battArea.EnermySprings[2]);
            }
            // Call order: the effect config first, then the level, skill tag and model, then the
            // action itself.
            PokeLocalAction.Ins.SetCurConfig(CurTestConfig, CurTestConfig.GetSkillAniConfigBySkillID(intskillTag));
            PokeLocalAction.Ins.SetCurSkillTag(intpokeLv, intskillTag, intModleID);
            PokeLocalAction.Ins.PokeAction(_curFormDetail, targetSpringDetail);
        }
    }

    private void OnBtnLoadClick()
    {
        if (string.IsNullOrEmpty(InputModleID.text))
        {
            Debug.LogError("当前模型ID为空，请填写对应模型ID！！");
            return;
        }
        int modleID = int.Parse(InputModleID.text);

        // The slot's old model is cleared first. ReInitPoke runs only after ShowModel's load
        // callback, once the new model exists.
        Util.ClearChild(_curFormDetail.CurSpringItem.ModelContainer);
        Controller.ModelController.ShowModel(modleID, _curFormDetail.CurSpringItem.ModelContainer,() =>
        {
            _curFormDetail.CurSpringItem.ReInitPoke();
        });
    }
}
