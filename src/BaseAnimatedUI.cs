/*
 * Abstract base for UI windows that play animations through a UIWidgetAnimItem on the same
 * GameObject. Awake runs the base setup and then InitAnimWidget, which caches the item, subscribes
 * OnAnimFinish to its completion event and enables or disables it according to EnableAnim.
 * PlayAnim forwards a clip name to the item. AddClip and GetAnimClipInBundle fill an Animation
 * with clips taken from assets already loaded under "game/res/animation".
 */
using UnityEngine;

/// <summary>
/// 可播放动画的UI窗体类基类.不包含任何动画
/// </summary>
[RequireComponent(typeof(UIWidgetAnimItem))]
public abstract class BaseAnimatedUI : BaseUI
{
	/// <summary>
	/// Set in InitAnimWidget; stays null when the GameObject has no UIWidgetAnimItem, and every
	/// user below checks for that.
	/// </summary>
	protected UIWidgetAnimItem _animItem;


    #region 动画启用
	/// <summary>
	/// 是否开启动画播放(包括动画事件的响应)
	/// </summary>
	public bool EnableAnim = true;
    /// <summary>
    /// 打开/关闭动画
    /// </summary>
    /// <param name="enable"></param>
    protected virtual void UpdateAnimStat(bool enable)
    {
        // With no item found, the call does nothing instead of failing.
        if (null == _animItem) 
        {
            return;
        }
        if (_animItem.enabled != enable)
        {
            _animItem.enabled = enable;
        }
    }
    #endregion

    protected override void Awake()
    {
        base.Awake();
        InitAnimWidget();
    }


    #region 动画
    /// <summary>
    /// 初始化UI Animation清单
    /// </summary>
    protected virtual void InitAnimWidget()
    {
        _animItem = GetComponent<UIWidgetAnimItem>();
        if (null != _animItem)
        {
            _animItem.OnAnimComplete.AddListener(OnAnimFinish);
        }
        // Pushes the inspector flag onto the component, so EnableAnim = false also disables the
        // item itself and not just PlayAnim.
        UpdateAnimStat(EnableAnim);
    }



    /// <summary>
    /// 根据名字播放动画
    /// </summary>
    /// <param name="animName">动画名称</param>
    protected virtual bool PlayAnim(string animName)
    {
        if (!EnableAnim)
        {
            return false;
        }
        // Returns false both when animation is disabled and when no item exists, so callers cannot
        // tell those cases apart.
        return null != _animItem ? _animItem.PlayAnim(animName) : false;
    }
    #endregion
    #region AnimationClip 播放           

    /// <summary>
    /// 添加Animation片段
    /// </summary>
    /// <param name="animName"></param>
    /// <param name="anim"></param>
    protected virtual void AddClip(string animName, Animation anim)
    {
        if(null == anim)
        {
            return;
        }

        // A clip already registered under this name is kept, and the bundle is not consulted for
        // it.
        if (null != anim.GetClip(animName))
        {
            return;
        }
        AnimationClip clip = GetAnimClipInBundle(animName);
        if (null != clip)
        {
            anim.AddClip(clip, animName);
        }
    }
    /// <summary>
    /// 从AssetBundle中取得动画文件
    /// </summary>
    /// <param name="animName">磁盘中动画剪辑文件名</param>
    /// <returns></returns>
    protected virtual AnimationClip GetAnimClipInBundle(string animName)
    {
        AnimationClip clip = null;
        // Looks the name up among loaded assets of that bundle; an asset that is not an
        // AnimationClip becomes null through the as cast, and AddClip then skips it.
        var obj = ResourceManager.Instance.GetLoadedAsset("game/res/animation", animName);
        if (null != obj)
        {
            clip = obj as AnimationClip;
        }
        return clip;
    }

    /// <summary>
    /// 处理动画结束时的一些东西
    /// </summary>
    protected virtual void OnAnimFinish()
    { }
    #endregion

}
