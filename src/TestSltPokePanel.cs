/*
 * Test panel that reads three integers from input fields and sends them with RankModel's AreaID as
 * a begin-match request. The response starts battle recording and closes the panel when the result
 * succeeds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TestSltPokePanel : BaseUI
{
    public InputField InputFild1;

    public InputField InputFild2;

    public InputField InputFild3;

    public Button BtnBeginMatch;

    public Button BtnClose;

    protected override void InitEvent()
    {
        base.InitEvent();

        BtnBeginMatch.onClick.AddListener(OnBeginMatch);

        BtnClose.onClick.AddListener(OnBtnClise);
    }

    private void OnBeginMatch()
    {
        List<int> pokeSlt = new List<int>();
        // int.Parse throws on empty or non-numeric text, so no request is sent unless all three
        // fields hold integers.
        pokeSlt.Add(int.Parse(InputFild1.text));
        pokeSlt.Add(int.Parse(InputFild2.text));
        pokeSlt.Add(int.Parse(InputFild3.text));
    
        ExploreManager.Instance.RPCAdventureBeginMatch(pokeSlt, Singleton<RankModel>.Instance.AreaID,(rpcRsp) =>
            {
                SprotoType.c2s.adventure_begin_match.response rsp = rpcRsp as SprotoType.c2s.adventure_begin_match.response;

                // Recording starts whether or not the match request succeeded.
                BattleRecordMgr.Instance.StartBattleRecord();

                if (rsp.result)
                {
                    Show(false);
                }
            });
    }

    private void OnBtnClise()
    {
        Show(false);
    }
}
