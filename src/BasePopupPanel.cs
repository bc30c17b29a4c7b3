/*
 * Popup that plays a show clip and a hide clip through UIWidgetAnimItem around the base Show and
 * DestroyUI. When EnableAnim is set, InitAnimWidget replaces the base setup: it obtains the item,
 * an Animation and a CanvasGroup, registers both clips and starts the popup at zero alpha (and
 * zero scale on a ScaleGO child). Show routes through PlayPopupAnim. Opening calls base.Show(true)
 * first and then plays the show clip. Closing plays the hide clip and leaves base.Show(false) or
 * base.DestroyUI to OnAnimFinish; _needDestroy decides which of the two runs.
 */
using UnityEngine;

/// <summary>
/// 一种可包含动画效果的UI类
/// 挂上该脚本的gameObject会检查是否存在Animation,并添加默认动画.可通过修改ShowAnimName & HideAnimName来修改默认动画
/// 使用条件：
/// 1.父节点挂有Animation，且Animation中包含 ShowAnimName & HideAnimName的动画，否则会尝试从bundle中加载
///             Animation ClipList : 
///                 ShowAnimName
///                 HideAnimName
/// 2.调用show模拟弹入弹出效果
/// </summary>
[RequireComponent(typeof(UIWidgetAnimItem))]
public class BasePopupPanel : BaseAnimatedUI
{
    public string ShowAnimName = "PopupShow";
    public string HideAnimName = "PopupHide";

	private bool _needDestroy = false;
	private bool _beginAnimHide = false;
    protected override void InitAnimWidget()
    {
        _animItem = GetComponent<UIWidgetAnimItem>();
        if (EnableAnim)
        {
            // Reads playAutomatically from the existing item's AnimWidget before the item is
            // fetched again, so that value carries over to the Animation; it is false when no item
            // existed.
            bool playAutomatically = null != _animItem ? _animItem.AnimWidget.playAutomatically : false;
            _animItem = Util.GetComponent<UIWidgetAnimItem>(gameObject, true);
            Animation anim = Util.GetComponent<Animation>(gameObject, true);
            AddClip(ShowAnimName, anim);
            AddClip(HideAnimName, anim);
            anim.playAutomatically = playAutomatically;
            Transform scaleGo = transform.Find("ScaleGO");
            if (null != scaleGo)
            {
                _animItem.ScaleGOTrans = scaleGo;
                // Zero scale and zero alpha are restored on every enable, so each show clip starts
                // from an invisible popup.
                _animItem.DefaultScale = Vector3.zero;
                _animItem.ResetScaleOnEnable = true;
            }
            Util.GetComponent<CanvasGroup>(gameObject, true);
            _animItem.DefaultAlpha = 0;
            _animItem.ResetAlphaOnEnable = true;
            _animItem.Init();
        }
        if (null != _animItem)
        {
            _animItem.OnAnimComplete.AddListener(OnAnimFinish);
        }
    }

    public override void Show(bool show)
    {
    	UpdateAnimStat(EnableAnim);
        if (!EnableAnim || !PlayPopupAnim(show))
        {
            base.Show(show);
        }
    }
    protected virtual bool PlayPopupAnim(bool show)
    {
    	bool result = false;
        // _beginAnimHide makes a second close request during the hide clip return false, so
        // Show(false) then hides at once through base.Show.
        if (IsShowing && !show && !_beginAnimHide)
        {
            result = PlayAnim(HideAnimName);
			_beginAnimHide = true;
			result = true;
        }
        else if (!IsShowing && show)
        {
			base.Show(show);
            // A missing show clip is only logged; the popup is already visible, and result stays
            // true.
            bool playFlag = PlayAnim(ShowAnimName); //正常播放
            if (!playFlag)
            {
                DYLogger.LogError("no show anim found with name " + ShowAnimName);
            }
			_beginAnimHide = false;
			result = true;
        }
		return result;
    }
    public override void DestroyUI()
    {
    	_needDestroy = true;
        if (!EnableAnim)
        {
            base.DestroyUI();
		}
		else
		{
        // While visible, the hide clip starts and OnAnimFinish destroys later because of
        // _needDestroy. If a hide is already running, both checks fail and nothing happens now. If
        // the popup is already hidden, it is destroyed immediately.
        if (!PlayPopupAnim(false) && !IsShowing)
        {
            base.DestroyUI();
        }
		}
    }

    protected override void OnAnimFinish()
    {
        // Only completions of the hide clip act; completion of the show clip is ignored.
        if (_animItem.LastPlayingAnimClipName == HideAnimName)
        {
        	if (_needDestroy)
        	{
            	base.DestroyUI();	
        	}
        	else
        	{
				base.Show(false);
        	}
        }
    }
}
