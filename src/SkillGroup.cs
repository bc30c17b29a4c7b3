/*
 * Plays hard-coded skills locally from eight buttons. InitUI looks up the BattleSceneController on
 * BattleScene3D, hands it to PokeLocalAction and initialises SkillConfig; the click handlers read
 * Controller, so this has to run before any click. Buttons 3 to 7 and Ex each take the first self
 * spring as the actor, give one or three enemy springs a fresh BattlePokeInfo, set a skill tag,
 * call PokeAction and log the longest action time. Buttons 1 and 2 do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class SkillGroup : BaseUI
{
    public GameObject UIRootGO;
    public bool IsSelf;
    private BattleSceneController Controller;
    public Button BtnSkill1;
    public Button BtnSkill2;
    public Button BtnSkill3;
    public Button BtnSkill4;
    public Button BtnSkill5;
    public Button BtnSkill6;
    public Button BtnSkill7;
    public Button BtnSkillEx;

    protected override void InitUI()
    {
        base.InitUI();
        // GameObject.Find returns null when no active object is named BattleScene3D, and
        // GetComponent would then throw.
        Controller = GameObject.Find("BattleScene3D").GetComponent<BattleSceneController>();
        PokeLocalAction.Ins.SetController(Controller);

        SkillConfig.Instance.Init();
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSkill1.onClick.AddListener(OnBtnSkill1Click);
        BtnSkill2.onClick.AddListener(OnBtnSkill2Click);
        BtnSkill3.onClick.AddListener(OnBtnSkill3Click);
        BtnSkill4.onClick.AddListener(OnBtnSkill4Click);
        BtnSkill5.onClick.AddListener(OnBtnSkill5Click);
        BtnSkill6.onClick.AddListener(OnBtnSkill6Click);
        BtnSkill7.onClick.AddListener(OnBtnSkill7Click);
        BtnSkillEx.onClick.AddListener(OnBtnSkillExClick);
    }

    private void OnBtnSkill1Click()
    {
    }

    private void OnBtnSkill2Click()
    {
    }

    /// <summary>
    /// Three-target form: SelfSprings needs at least one entry and EnermySprings at least three,
    /// otherwise the indexing throws.
    /// </summary>
    private void OnBtnSkill3Click()
    {
        SpringDetail actionSelf = Controller.BattleArea.SelfSprings[0];
        SpringDetail beActionOpp1 = Controller.BattleArea.EnermySprings[0];
        SpringDetail beActionOpp2 = Controller.BattleArea.EnermySprings[1];
        SpringDetail beActionOpp3 = Controller.BattleArea.EnermySprings[2];

        beActionOpp1.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp2.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp3.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));

        // The tag is set before PokeAction is called, and GetActionTime is logged only after the
        // action has been started.
        PokeLocalAction.Ins.SetCurSkillTag(1, 10099, 1131);
        Debug.Log("当前技能tag: 10099");
        PokeLocalAction.Ins.PokeAction(actionSelf, new List<SpringDetail>() { beActionOpp1, beActionOpp2, beActionOpp3 });
        Debug.Log("当前行动最长时间:" + PokeLocalAction.Ins.GetActionTime());

    }

    /// <summary>
    /// Same three-target flow as skill 3, differing only in the tag value passed to SetCurSkillTag
    /// and logged.
    /// </summary>
    private void OnBtnSkill4Click()
    {
        SpringDetail actionSelf = Controller.BattleArea.SelfSprings[0];
        SpringDetail beActionOpp1 = Controller.BattleArea.EnermySprings[0];
        SpringDetail beActionOpp2 = Controller.BattleArea.EnermySprings[1];
        SpringDetail beActionOpp3 = Controller.BattleArea.EnermySprings[2];

        beActionOpp1.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp2.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp3.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));

        PokeLocalAction.Ins.SetCurSkillTag(1, 10100, 1131);
        Debug.Log("当前技能tag: 10100");
        PokeLocalAction.Ins.PokeAction(actionSelf, new List<SpringDetail>() { beActionOpp1, beActionOpp2, beActionOpp3 });
        Debug.Log("当前行动最长时间:" + PokeLocalAction.Ins.GetActionTime());
    }

    /// <summary>
    /// Single-target form: only the first enemy spring is given info and passed to PokeAction, so
    /// EnermySprings needs just one entry.
    /// </summary>
    private void OnBtnSkill5Click()
    {
        SpringDetail actionSelf = Controller.BattleArea.SelfSprings[0];
        SpringDetail beActionOpp = Controller.BattleArea.EnermySprings[0];

        beActionOpp.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));

        PokeLocalAction.Ins.SetCurSkillTag(1, 10101, 1131);
        Debug.Log("当前技能tag: 10101");
        PokeLocalAction.Ins.PokeAction(actionSelf, new List<SpringDetail>() { beActionOpp });
        Debug.Log("当前行动最长时间:" + PokeLocalAction.Ins.GetActionTime());
    }

    /// <summary>
    /// Three-target flow again, with its own tag; all three enemy springs get new info before the
    /// tag is set.
    /// </summary>
    private void OnBtnSkill6Click()
    {
        SpringDetail actionSelf = Controller.BattleArea.SelfSprings[0];
        SpringDetail beActionOpp1 = Controller.BattleArea.EnermySprings[0];
        SpringDetail beActionOpp2 = Controller.BattleArea.EnermySprings[1];
        SpringDetail beActionOpp3 = Controller.BattleArea.EnermySprings[2];

        beActionOpp1.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp2.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp3.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));

        PokeLocalAction.Ins.SetCurSkillTag(1, 10102, 1131);
        Debug.Log("当前技能tag: 10102");
        PokeLocalAction.Ins.PokeAction(actionSelf, new List<SpringDetail>() { beActionOpp1, beActionOpp2, beActionOpp3 });
        Debug.Log("当前行动最长时间:" + PokeLocalAction.Ins.GetActionTime());
    }

    /// <summary>
    /// Single-target flow like skill 5, with its own tag.
    /// </summary>
    private void OnBtnSkill7Click()
    {
        SpringDetail actionSelf = Controller.BattleArea.SelfSprings[0];
        SpringDetail beActionOpp = Controller.BattleArea.EnermySprings[0];

        beActionOpp.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));

        PokeLocalAction.Ins.SetCurSkillTag(1, 10103, 1131);
        Debug.Log("当前技能tag: 10103");
        PokeLocalAction.Ins.PokeAction(actionSelf, new List<SpringDetail>() { beActionOpp });
        Debug.Log("当前行动最长时间:" + PokeLocalAction.Ins.GetActionTime());

    }

    /// <summary>
    /// Three-target flow for the extra button, with its own tag; like the others it relies on
    /// Controller having been set in InitUI.
    /// </summary>
    private void OnBtnSkillExClick()
    {
        SpringDetail actionSelf = Controller.BattleArea.SelfSprings[0];
        SpringDetail beActionOpp1 = Controller.BattleArea.EnermySprings[0];
        SpringDetail beActionOpp2 = Controller.BattleArea.EnermySprings[1];
        SpringDetail beActionOpp3 = Controller.BattleArea.EnermySprings[2];

        beActionOpp1.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp2.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));
        beActionOpp3.SetBattlePokeInfo(new BattlePokeInfo(false, 1131));

        PokeLocalAction.Ins.SetCurSkillTag(1, 10104, 1131);
        Debug.Log("当前技能tag: 10104");
        PokeLocalAction.Ins.PokeAction(actionSelf, new List<SpringDetail>() { beActionOpp1, beActionOpp2, beActionOpp3 });
        Debug.Log("当前行动最长时间:" + PokeLocalAction.Ins.GetActionTime());
    }
}
