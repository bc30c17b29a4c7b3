/*
 * Keeps a reference to the global canvas and, when shown, resets and then reads the matchmaking
 * game mode from args[0]. If reading the mode throws, it logs the error and returns before
 * base.Show, so the panel is not shown. The Reset has already run by then.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 匹配等待界面
/// </summary>
public class MatchmakingWaitingPanel : BaseUI
{
    private GlobalCanvas _globalCanvas;
    private GameConst.GameMode _matchmakingGameMode;

    /// <summary>
    /// 初始化全局画布
    /// </summary>
    /// <param name="canvas">全局画布资源</param>
    public void InitGlobalCanvas(GlobalCanvas canvas)
    {
        _globalCanvas = canvas;
    }

    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            Reset();
            try
            {
                // A missing args[0] or one of the wrong type throws, and the exception is caught
                // below.
                _matchmakingGameMode = (GameConst.GameMode)args[0];
            }
            catch (System.Exception ex)
            {
                DYLogger.LogErrorFormat("show/hide MatchmakingWaitingPanel fail! get args err + {0}\n{1}", ex.Message, ex.StackTrace);
                return;
            }
        }
        base.Show(show, args);
    }
}
