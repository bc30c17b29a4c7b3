/*
 * Places a Container rect next to a target rect, either above or below it, working in this panel's
 * local space. UpdatePanel caches the target and positions the container. Update repeats the
 * positioning every frame while _keepTrackingTrans is set and a target is cached. Show(false)
 * clears the cache, which stops the tracking. With from3D, the target's corners are projected
 * through Camera.main and mapped back through the root canvas camera. Otherwise the target's rect
 * is used directly.
 */
using UnityEngine;

public class BaseDescPanel : BaseUI
{

    public float DevScreenWidth = 640;
    public float DevScreenHeight = 960;
    public RectTransform Container;
    public RectTransform UpPos;
	public RectTransform DownPos;
	[Tooltip("上下左右边距")]
	public Vector4 CardMargin = Vector4.zero;
	[Space(5)]
	public float TopCalRatio = 0.6f;
	public float TopOffset = 180;
    public float BottomOffset = 230;

    public DOTweenPosition TweenPosWidget;

    protected override void InitUI()
    {
        base.InitUI();
    	if (null == TweenPosWidget)
    	{
    		TweenPosWidget = GetComponent<DOTweenPosition>();
    	}
        // Turns off auto-play so that enabling the panel does not start the position tween by
        // itself.
        TweenPosWidget.AutoPlayOnEnable = false;
    }
	private Canvas mParentCanvas;
	/// <summary>
	/// Resolved lazily to the root canvas; its worldCamera converts between screen and world space
	/// in the 3D path.
	/// </summary>
	private Canvas _parentCanvas
	{
		get
		{
			if (null == mParentCanvas)
			{
				mParentCanvas = GetComponentInParent<Canvas>();
				mParentCanvas = mParentCanvas.rootCanvas;
			}
			return mParentCanvas;
		}
	}
    
    public override void Show(bool show)
    {
        if (!show)
        {
            // Dropping the cached target on hide stops the per-frame tracking in Update.
            _cachedTrans = null;
        }
        base.Show(show);
    }
    protected RectTransform _cachedTrans;
	protected bool _keepTrackingTrans = false;
	protected bool _from3D = false;
    protected virtual void UpdatePanel(RectTransform baseRectTran, bool from3D)
    {
        _cachedTrans = baseRectTran;
        UpdateContainerPos(baseRectTran, from3D);

    }
	protected bool _syncX = false;
	protected virtual void UpdateContainerPos(RectTransform baseRectTrans, bool from3D)
	{
		Vector3 scenePositionOfBase;
		float baseHeight;
		if(from3D)
		{
			//用在一个UI的一部分上
			Camera cam = Camera.main;
			Vector3[] corners = new Vector3[4];
			baseRectTrans.GetWorldCorners(corners);
			//---------------
			//|LT			 RT|
			//|				  |
			//|LB			 RB|
			//---------------
			//corners[0] is LB, corners[2] is RT
			Vector3 worldLBOfCard = cam.WorldToScreenPoint(corners[0]);
			Vector3 worldRTOfCard = cam.WorldToScreenPoint(corners[2]);
			baseHeight = Mathf.Abs(worldRTOfCard.y - worldLBOfCard.y);

			Vector3 worldPosOfThis = _parentCanvas.worldCamera.WorldToScreenPoint(this.transform.position);

			Vector3 worldCenterOfCard = (worldLBOfCard + worldRTOfCard)/2;
			// Reuses this panel's screen depth so that ScreenToWorldPoint lands the target's
			// centre on the panel's plane and not at the camera.
			worldCenterOfCard.z = worldPosOfThis.z;
			scenePositionOfBase = _parentCanvas.worldCamera.ScreenToWorldPoint(worldCenterOfCard);

			scenePositionOfBase = Util.GetRelativeRectTransPoint(this.transform as RectTransform, scenePositionOfBase);
		}
		else
		{
			scenePositionOfBase = Util.GetRelativeRectTransPoint(this.transform  as RectTransform, baseRectTrans);
			baseHeight = baseRectTrans.rect.height;
		}
		float containerWidth = Container.rect.width;
		float containerHeight = Container.rect.height;

		float scrDevHeight = DevScreenHeight;

		Vector2 anchorPos = Vector2.zero;
        // Compares the target's top edge with DevScreenHeight*(0.5-TopCalRatio). With 960 and 0.6
        // the threshold is -96. A target at y -300 with height 100 has its top at -250, which is
        // below -96, so a container of height 200 goes above it at -250+100+180 = 30.
        if (scenePositionOfBase.y + baseHeight / 2 < scrDevHeight * (0.5f - TopCalRatio))
        {
            anchorPos.y = scenePositionOfBase.y + baseHeight / 2 + containerHeight / 2 + TopOffset;
        }
        else
        {
            anchorPos.y = scenePositionOfBase.y - baseHeight / 2 - containerHeight / 2 - BottomOffset;
        }

		if(_syncX)
		{
			float thisWidth = (transform as RectTransform).rect.width;
			// CardMargin z and w shrink the allowed range from each side. For example, a panel
			// width of 640, a container width of 400 and margins of 10 give minX -110 and maxX
			// 110, so the container's x follows the target only inside that band.
			float minX = -(thisWidth/2-containerWidth/2-CardMargin[2]);
			float maxX = (thisWidth/2-containerWidth/2-CardMargin[3]);
			anchorPos.x = Mathf.Clamp(scenePositionOfBase.x, minX, maxX);
		}
		else
		{
			anchorPos.x = 0;
		}
		Container.anchoredPosition = anchorPos;
}
    void Update()
    {
		// Re-runs the placement every frame so the container follows a target that moves.
		if (_keepTrackingTrans && null != _cachedTrans)
		{
			UpdateContainerPos(_cachedTrans,_from3D);
		}
    }
}
