/*
 * Lazily created singleton holding the shell mode's progress, currencies and current scene
 * controllers. Each property reads and writes through Util under a fixed key, with a default for
 * the unset case; the plain fields hold session state and controller references. GoldModify and
 * DiamondModify are the spending path. They check the balance, apply the change, refresh the shell
 * controller and then run the callback, so CurSheScCtr must be set before either is used.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Sh_Mg
{
    public Sh_Mg()
    {
    }

    static Sh_Mg _ins = null;

    /// <summary>
    /// singleton
    /// </summary>
    /// <returns></returns>
    public static Sh_Mg Ins
    {
        get
        {
            if (_ins == null)
            {
                _ins = new Sh_Mg();
            }
            return _ins;
        }
    }

    /// <summary>
    /// 当前可玩的关卡id
    /// </summary>
    public int CurCanPlayLvID
    {
        get
        {
            // Defaults to 1, so level 1 is playable on a first run.
            return Util.GetInt("sh_scene_canplaylv",1);
        }
        set
        {
            Util.SetInt("sh_scene_canplaylv", value);
        }
    }

    /// <summary>
    /// 已经购买皮肤
    /// </summary>
    public bool HasBuySkin
    {
        get
        {
            return Util.GetBool("sh_scene_hasbuyskin",false);
        }
        set
        {
            Util.SetBool("sh_scene_hasbuyskin", value);
        }
    }

    /// <summary>
    /// number of gold coins
    /// </summary>
    public int GoldNum
    {
        get
        {
            return Util.GetInt("sh_scene_goldnum",0);
        }
        set
        {
            Util.SetInt("sh_scene_goldnum", value);
        }
    }

    /// <summary>
    /// number of diamond coins
    /// </summary>
    public int DiamondNum
    {
        get
        {
            return Util.GetInt("sh_scene_diamondnum",0);
        }
        set
        {
            Util.SetInt("sh_scene_diamondnum", value);
        }
    }

    public bool FirstPayment
    {
        get
        {
            return Util.GetBool("sh_first_payment",true);
        }
        set
        {
            Util.SetBool("sh_first_payment", value);
        }
    }

    /// <summary>
    /// 伤害道具
    /// </summary>
    public int ItemDmgNum
    {
        get
        {
            return Util.GetInt("sh_scene_itemdmgnum",0);
        }
        set
        {
            Util.SetInt("sh_scene_itemdmgnum", value);
        }
    }

    /// <summary>
    /// 举起道具
    /// </summary>
    public int ItemLiftNum
    {
        get
        {
            return Util.GetInt("sh_scene_itemliftnum",0);
        }
        set
        {
            Util.SetInt("sh_scene_itemliftnum", value);
        }
    }
    /// <summary>
    /// 护甲道具
    /// </summary>
    public int ItemArmorNum
    {
        get
        {
            return Util.GetInt("sh_scene_itemarmornum",0);
        }
        set
        {
            Util.SetInt("sh_scene_itemarmornum", value);
        }
    }

   
    public bool LoadingBG = false;
    /// <summary>
    /// Set by Sh_ShellScCtr after payment setup succeeds, so re-entering the shell scene skips that
    /// setup; as a plain field it starts false on each run.
    /// </summary>
    public bool HasInitPayAviInfos = false;
    /// <summary>
    /// 选中要打的关卡id
    /// </summary>
    public int CurSltLvID = 1;

    /// <summary>
    /// 货币修改方法
    /// </summary>
    /// <param name="num"></param>
    /// <param name="isAdd"></param>
    /// <param name="handler"></param>
    public void GoldModify(int num,bool isAdd,Action handler)
    {
        if (isAdd)
        {
            GoldNum += num;
        }
        else
        {
            if (GoldNum < num)
            {
                Ins.CurSheScCtr.ShowPopPabel("Shortage of gold coins!");
                return;
            }
            GoldNum -= num;
            if (GoldNum < 0)
            {
                GoldNum = 0;
            }
        }

        // Runs after adds and successful subtractions and dereferences CurSheScCtr, so the shell
        // controller must have registered itself.
        CurSheScCtr.UpdateCtr();
        if (handler != null)
        {
            handler.Invoke();
        }
    }

    /// <summary>
    /// Same rules as GoldModify, applied to the diamond total.
    /// </summary>
    public void DiamondModify(int num, bool isAdd, Action handler)
    {
        if (isAdd)
        {
            DiamondNum += num;
        }
        else
        {
            if (DiamondNum < num)
            {
                Ins.CurSheScCtr.ShowPopPabel("Shortage of diamonds!");
                return;
            }
            DiamondNum -= num;
            if (DiamondNum < 0)
            {
                DiamondNum = 0;
            }
        }

        CurSheScCtr.UpdateCtr();
        if (handler != null)
        {
            handler.Invoke();
        }
    }

    /// <summary>
    /// 拷贝数据
    /// </summary>
    /// <param name="sourceData"></param>
    /// <param name="tarData"></param>
    public void CoppyData(Sh_ConfigData.LvData.EneryData sourceData, Sh_ConfigData.LvData.EneryData tarData)
    {
        tarData.Lv = sourceData.Lv;
        tarData.Name = sourceData.Name;
        tarData.CurSprite = sourceData.CurSprite;
        tarData.Health = sourceData.Health;
        tarData.MaxDmg = sourceData.MaxDmg;
        tarData.MinDmg = sourceData.MinDmg;
    }

    /// <summary>
    /// 重置道具
    /// </summary>
    public void ResetItem()
    {
        ItemDmgNum = 0;
        ItemLiftNum = 0;
        ItemArmorNum = 0;
    }

    /// <summary>
    /// Assigned in Sh_ShellScCtr.InitController and used for toasts, refreshes and the waiting tip.
    /// </summary>
    public Sh_ShellScCtr CurSheScCtr;
     /// <summary>
     /// Read by Sh_chara to get PlayerSkin when the skin has been bought.
     /// </summary>
     public Sh_BattleCtr CurBatlCtr;

}
