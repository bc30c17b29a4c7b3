/*
 * Runs an automatic battle between one player character and three enemies. InitController builds a
 * working copy of the level in Sh_Mg.Ins.CurSltLvID, scales it by the item counts and loads it
 * into the characters. Update then counts time, and every RoundTime seconds MakeAttack fires,
 * player and enemies taking turns. Damage lands only when a bullet tween finishes. CheckCompleted
 * watches health every frame; once either side is down, it stops the loop and shows the result
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

using System;

public class Sh_BattleCtr : BaseSceneController
{
    #region 检查物业
    [Header("子弹预设")]
    public GameObject BulletPref;
    public GameObject BulletPrefGroup;
    public Transform CanvasTrans;
    [Header("攻击回合时长")]
    public float RoundTime = 30f;

    [Header("弹道飞行时长")]
    public float BoltFlyTime = 0.3f;
    //时间计时器
    private float timer=0;

    [Header("抖动参数")]
    public float shakeDur = 0.2f;
    public float shakeStrenth = 1f;
    public int shakeVibrato = 10;
    public int shakeRandomness = 90;
    public bool shakeFadeout = true;
    public bool shakeSnapping;

    /// <summary>
    /// Odd rounds are player attacks and even rounds enemy attacks, starting at 1.
    /// </summary>
    private int CurRount = 1;
    #endregion

    #region Panel
    [Header("Panel")]
    public GameObject CompletePanel;
    #endregion

    #region Btn
    [SpaceAttribute(10)]
   
    public Button BtnExit;
    #endregion

    #region 私有参数
    /// <summary>
    /// Update does nothing until InitGame has run, and stops for good once a result is reached.
    /// </summary>
    private bool _hasInit = false;
    private bool _hasCompleted = false;
    #endregion

    public Sh_ConfigData.LvData CurSltData
    {
        get
        {
            return _curSltData;
        }
    }
    
    public Sh_ConfigData CurConfig;

    public Sh_chara CurPlayer;
    public Sh_chara[] CurEnemys;

    public Sprite PlayerSkin;
    Sh_ConfigData.LvData _curSltData;

    Sh_CompletePanel _completePanel;

    protected override void InitController()
    {
        base.InitController();
        CurRount = 1;
        timer = 0;
        _hasInit =false;
        _hasCompleted =false;
        _completePanel = CompletePanel.GetComponent<Sh_CompletePanel>();
        _completePanel.Init(this);
        Sh_Mg.Ins.CurBatlCtr = this;
        InitGame();
       
    }

    void InitGame()
    {
        ApplyItemModify();
        if (_curSltData != null)
        {
            CurPlayer.UpdateChar(_curSltData.SelfData);
            // Enemies are filled only when the level has at least three entries; slot i of
            // CurEnemys takes entry i.
            if (_curSltData.EneryDatas.Count >= 3)
            {
                for (int i = 0; i < CurEnemys.Length; i++)
                {
                    CurEnemys[i].UpdateChar(_curSltData.EneryDatas[i]);
                }
            }
        }
        _hasInit = true;
    }

    /// <summary>
    /// Copies the configured level, then adds 5 percent per item count, truncated to int. MaxDmg
    /// 100 with ItemDmgNum 2 becomes 100 + (int)(100*2*0.05) = 110. Armor count 3 cuts an enemy
    /// MaxDmg of 40 by (int)(40*0.15) = 6, to 34. Small values can gain nothing: MinDmg 10 with one
    /// item adds (int)0.5 = 0.
    /// </summary>
    void ApplyItemModify()
    {
        var lvData = CurConfig.GetDataByLvID(Sh_Mg.Ins.CurSltLvID);
        _curSltData = new Sh_ConfigData.LvData();
        _curSltData.LvName = lvData.LvName;
        _curSltData.LvID = lvData.LvID;
        _curSltData.GoldGetNum = lvData.GoldGetNum;
        _curSltData.DiamondGetNum = lvData.DiamondGetNum;
		Sh_Mg.Ins.CoppyData(lvData.SelfData, _curSltData.SelfData);
        for (int i = 0; i < lvData.EneryDatas.Count; i++)
        {
            // Enemy entries are copied, so the armor reduction below leaves the config's own
            // enemy data as it is.
            var eneryData = new Sh_ConfigData.LvData.EneryData();
            Sh_Mg.Ins.CoppyData(lvData.EneryDatas[i], eneryData);
            _curSltData.EneryDatas.Add(eneryData);
        }
        //角色属性修改
        if (Sh_Mg.Ins.ItemDmgNum > 0)
        {
            _curSltData.SelfData.MaxDmg +=(int)(_curSltData.SelfData.MaxDmg * Sh_Mg.Ins.ItemDmgNum * 0.05);
            _curSltData.SelfData.MinDmg += (int)(_curSltData.SelfData.MinDmg * Sh_Mg.Ins.ItemDmgNum * 0.05);
        }
        if (Sh_Mg.Ins.ItemLiftNum > 0)
        {
            _curSltData.SelfData.Health += (int)(_curSltData.SelfData.Health * Sh_Mg.Ins.ItemLiftNum * 0.05);
        }

        if (Sh_Mg.Ins.ItemArmorNum > 0)
        {
            for (int i = 0; i < _curSltData.EneryDatas.Count; i++)
            {
                _curSltData.EneryDatas[i].MaxDmg -= (int)(_curSltData.EneryDatas[i].MaxDmg * Sh_Mg.Ins.ItemArmorNum * 0.05);
                _curSltData.EneryDatas[i].MinDmg -= (int)(_curSltData.EneryDatas[i].MinDmg * Sh_Mg.Ins.ItemArmorNum * 0.05);
            }
        }


    }
    protected override void InitEvent()
    {
        base.InitEvent();

        BtnExit.onClick.AddListener(() =>
        {
            SceneManager.Instance.LoadSceneAsync("ShellScene");
             Sh_Mg.Ins.ResetItem();
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    //不停的触发事件
    void Update()
    {
        if (_hasInit == false)
        {
            return;
        }
        if (_hasCompleted == true)
        {
            return;
        }
        timer += Time.deltaTime;
       
        // An attack happens only once a full RoundTime has passed. Completion is checked every
        // frame, so a side falls as soon as the bullet that kills it lands.
        if (timer >= RoundTime)
        {
            MakeAttack();
            timer = 0;
        }
        CheckCompleted();
    }

    void MakeAttack()
    {
        // One random living enemy fires. Integer Random.Range excludes its upper bound, so
        // maxDmg+1 makes maxDmg reachable. With no enemy alive nothing fires, but the round still
        // advances.
        if (CurRount % 2 == 0)
        {
            //进行子弹飞行 给玩家减血
            var curEnery = GetARandomEnery();
            if (curEnery != null)
            {
                int enyDmg = UnityEngine.Random.Range(curEnery.minDmg,curEnery.maxDmg+1);
                PlayBullet(curEnery.gameObject.transform, CurPlayer.gameObject.transform, () =>
                {
                    //震动
                    CurPlayer.gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
                    CurPlayer.GetDmg(enyDmg);
                },false);
                curEnery.gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
            }
        }
        else
        {
            // Rolled once per player turn, MaxDmg inclusive.
            int selfDmg =UnityEngine.Random.Range(_curSltData.SelfData.MinDmg, _curSltData.SelfData.MaxDmg + 1);
            // Integer Random.Range(1, 3) returns 1 or 2. So about half the player turns are group
            // shots hitting every living enemy with the same rolled damage; the rest hit one
            // random living enemy.
            int randomRonud = UnityEngine.Random.Range(1, 3);
            if (randomRonud==1 )
            {
                if(CurEnemys[0].health>0)
                {
                    PlayBullet(CurPlayer.gameObject.transform, CurEnemys[0].gameObject.transform, () =>
                    {
                        CurEnemys[0].gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
                        CurEnemys[0].GetDmg(selfDmg);
                    },true);
                }
                if(CurEnemys[1].health > 0)
                {
                    PlayBullet(CurPlayer.gameObject.transform, CurEnemys[1].gameObject.transform, () =>
                    {
                        CurEnemys[1].gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
                        CurEnemys[1].GetDmg(selfDmg);
                    },true);
                }
                if(CurEnemys[2].health > 0)
                {
                    PlayBullet(CurPlayer.gameObject.transform, CurEnemys[2].gameObject.transform, () =>
                    {
                        CurEnemys[2].gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
                        CurEnemys[2].GetDmg(selfDmg);
                    },true);
                }
              
                
            
            }
            else
            {
                var curRanEny= GetARandomEnery();
                if(curRanEny!=null)
                { 
                    PlayBullet(CurPlayer.gameObject.transform, curRanEny.gameObject.transform, () =>
                    {
                        curRanEny.gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
                        curRanEny.GetDmg(selfDmg);
                    },false);
                }
               
            } 
            CurPlayer.gameObject.transform.DOShakePosition(shakeDur, shakeStrenth, shakeVibrato, shakeRandomness, shakeSnapping, shakeFadeout);
        }
        CurRount++;
        
    }

    /// <summary>
    /// The result panel gets 1 when only the player fell, 2 when only the enemies fell, and 3 when
    /// both fell in the same frame. Otherwise there is no call and the battle goes on.
    /// </summary>
    void CheckCompleted()
    {
        // Damage lands only when a bullet finishes flying; the check runs every frame, so the
        // frame a kill lands ends the battle before the dead side can attack.
        bool selfCompleted = CurPlayer.health <= 0;
        bool enyCompleted = CurEnemys[0].health <= 0
            && CurEnemys[1].health <= 0
            && CurEnemys[2].health <= 0;
        _hasCompleted = selfCompleted || enyCompleted;
        if(selfCompleted && !enyCompleted)
        {
            _completePanel.Show(true, 1);
        }else if (!selfCompleted && enyCompleted)
        {
            _completePanel.Show(true, 2);
        }else if(selfCompleted && enyCompleted)
        {
            _completePanel.Show(true, 3);
        }
    }


    /// <summary>
    /// Spawns a group or single bullet under the canvas and tweens it in world space from attacker
    /// to target over BoltFlyTime. The target's position is sampled once here. On completion the
    /// bullet is destroyed and DoneAction runs; without a DOTweenPosition, DoneAction runs at once.
    /// </summary>
    void PlayBullet(Transform fromTrans,Transform toTrans,System.Action DoneAction,bool isGroupAttack)
    {
        var curGo=Util.Instantiate( isGroupAttack? BulletPrefGroup : BulletPref, CanvasTrans);
        var tween = curGo.GetComponent<DOTweenPosition>();
        if (tween != null)
        {
            // Clears listeners the instance may carry, so only the completion handler added below
            // runs.
            tween.OnDOTweenComplete.RemoveAllListeners();
            tween.SetTarget(curGo.transform);
            tween.WorldSpace = true;
            tween.From = fromTrans.position;
            tween.To = toTrans.position;
            tween.Duration = BoltFlyTime;
            tween.LoopTime = 1;
            tween.ResetTween();
            tween.Play();

            tween.OnDOTweenComplete.AddListener(() =>
{
GameObject.Destroy(curGo);
if (DoneAction != null)
    DoneAction.Invoke();
});
        }
        else
        {
            if (DoneAction != null)
            {
                DoneAction.Invoke();
            }
        }

    }

    /// <summary>
    /// Returns one enemy with health above 0 at equal chance, or null when all are down;
    /// Random.Range(0, Count) never returns Count.
    /// </summary>
    Sh_chara GetARandomEnery()
    {
        List<Sh_chara> curCharacterLs = new List<Sh_chara>();
        for (int i = 0; i < CurEnemys.Length; i++)
        {
            if (CurEnemys[i].health > 0)
            {
                curCharacterLs.Add(CurEnemys[i]);
            }
        }
        if(curCharacterLs.Count<=0)
        {
            return null;
        }
       int curIndex= UnityEngine.Random.Range(0, curCharacterLs.Count);
        return curCharacterLs[curIndex];
    }
}
