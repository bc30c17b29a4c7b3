/*
 * Shows a heal on the target unit: a pop-up built from the recovery record and a heal effect
 * instantiated under the model's BodyPos. The constructor resolves the source and target details
 * from the record's IDs, and PokeHealAction does all its work immediately, with no delays.
 */
using System;
using UnityEngine;

/// <summary>
/// 动作血量工具类
/// </summary>
public class ActionHealUtil
{
    public SpringDetail CurFromDetail;
    public SpringDetail CurTarDetail;
    private BattleRecoverInfo tempRecoverInfo;
    
    public ActionHealUtil(BattleRecoverInfo info)
    {
        tempRecoverInfo = info;
        BattleUtil.Instance.TryGetSpringDetailByPokeID(info.SourceID, out CurFromDetail);
        BattleUtil.Instance.TryGetSpringDetailByPokeID(info.TargetID, out CurTarDetail);
    }

    public void PokeHealAction()
    {
        var tempModel = CurTarDetail.CurSpringItem.GetModelEle();//创建加血飘层
        Vector3 popShowPos = tempModel.FootPos == null ? tempModel.transform.position : tempModel.FootPos.position;
        // The damage slot is null and the recovery record is passed, so the pop-up is built from
        // the heal record.
        BattleManager.Instance.Controller.BattleUIRoot.AddBattleValuePopText(popShowPos, null, tempRecoverInfo);
        // Any failure while spawning the heal effect is dropped without logging; by then the
        // pop-up has already been shown.
        try
        {
            var tempGo = Util.Instantiate(BattleManager.Instance.Controller.EffectController.HealBuffEftGO,
                tempModel.BodyPos);
            EffectElement tempEft = Util.GetComponent<EffectElement>(tempGo);
            tempEft.AutoActive = true;
            tempEft.AutoUnActive = true;
            tempEft.ShowEffect();
        }
        catch (Exception e)
        {
            // ignored
        }
    }
    
}
