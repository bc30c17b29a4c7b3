/*
 * Drags a UI or world object and eases it toward the drag target in LateUpdate, tilting it by its
 * drag velocity. Drag events from UIEventTrigger set _targetPos. For RectTransforms, the pointer
 * delta is scaled by the canvas reference-to-pixel ratio and added to the anchored position;
 * otherwise the pointer is projected through the control camera at the object's current depth.
 * LateUpdate smooths position with SmoothDamp and rotation with Lerp. Once the drag has ended and
 * nothing moved that frame, it invokes MoveFinishHandle and clears the dirty flag. Init, which
 * Start calls, sets up the canvas, camera and event hooks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

public class DYDragItem : ImplMonoBehaviour
{
    public bool DragEnable = true;
    public bool DragPositionEnable = true;
    public bool DragRotateEnable = true;
	public bool Horizontal = true;
    public bool Vertical = true;

    [Range(0.01f, 1f)]
	public float DragMoveDamp = 0.1f;

    [Range(0.01f, 1f)]
    public float DragRotateDamp = 0.2f;

    [Range(0f, 90f)]
    public float DragMaxRotation = 45;

    [Range(0.01f, 100f)]
    public float DragMove2RotationDamp = 50;

    /// <summary>
    /// Compared with the squared distance, so the default 1 snaps the object onto its target once
    /// it is within one unit.
    /// </summary>
    public float DragPositionDeviation = 1;

    /// <summary>
    /// Threshold on the squared difference of the normalized Euler angles; within it the rotation
    /// snaps to its target.
    /// </summary>
    public float DragRotationDeviation = 10;
	
    /// <summary>
    /// Subtracted when the position is read and added when it is written, so Position and targets
    /// are expressed relative to this offset.
    /// </summary>
    public Vector3 PivotOffset=Vector3.zero;

    public UnityEvent MoveFinishHandle = new UnityEvent();

    /// <summary>
    /// The transform that actually moves; it defaults to this transform, while drag events still
    /// come from this GameObject.
    /// </summary>
    public Transform DragTarget;
    /// <summary>
    /// Treats even a RectTransform as a world object, selecting transform.position and the
    /// camera-based pointer path.
    /// </summary>
    public bool ForceWorldPos;

    public Object DragItemData;

    #region internal field

    private bool _draging;
    private bool _isMoving;
    /// <summary>
    /// Set when a new target is requested or a drag begins; cleared only after MoveFinishHandle
    /// fires.
    /// </summary>
    private bool _needUpdate;
    
    private Transform _trans;
    private RectTransform _rectTrans;
    private Transform _dragRootTrans;
    private Canvas _controlCanvas;
    private CanvasScaler _controlScaler;
    /// <summary>
    /// Multiplier from screen pixels to canvas reference units; it stays 1 without a CanvasScaler.
    /// </summary>
    private float _pixelSizeAdjustmentY=1f;

    private Camera _controlCamera;

    private Vector3 _targetPos;

    private Vector3 _targetEulerRoatation;
    private Quaternion _targetRoatation;

    private Vector3 _dragingVelocity;
    private Vector3 _dragingEulerVelocity;
    private Vector3 _dragDelta;

    private float _move2RotateRatio;

    private Vector3 _cacheClameVector;

    #endregion

    #region public property

    public bool IsDraging
    {
        get { return _draging; }
    }

    public bool IsMoving
    {
        get { return _isMoving; }
    }

    /// <summary>
    /// 安全的世界坐标
    /// </summary>
    /// <remarks>
    /// 会根据Pivot自动做Offset补正
    /// </remarks>
    public Vector3 Position
    {
        get { return _position; }
        // Setting moves the object at once and puts the target on the same spot, so LateUpdate has
        // nothing to ease.
        set {
            _targetPos = value;
            _position = value;
        }
    }

    private Vector3 _position
    {
        // Uses anchoredPosition3D for RectTransforms and the world position otherwise; it caches
        // the transform first so it can be used before Init.
        get
        {
            CacheTransform();

            if (null != _rectTrans)
            {
                return _rectTrans.anchoredPosition3D - PivotOffset; 
            }
            else
            {
                return _trans.position - PivotOffset;
            }
        }
        set {

            CacheTransform();

            if (null != _rectTrans)
            {
                _rectTrans.anchoredPosition3D = value + PivotOffset;
            }
            else
            {
                _trans.position = value + PivotOffset;
            }
        }
    }

    public bool IsDirty
    {
        get { return _needUpdate; }
    }

    public Transform Trans
    {
        get
        {
            CacheTransform();

            return _trans;
        }
    }

    public RectTransform RectTrans
    {
        get
        {
            CacheTransform();

            return _rectTrans;
        }
    }

    public float PixSizeAdjustmentY
    {
        get
        {
            return _pixelSizeAdjustmentY;
        }
    }

    #endregion


    protected override void Start()
    {
        base.Start();
        

        // A null drag root makes Init fall back to the parent canvas transform.
        Init(null);
    }

    protected override void OnEnable()
    {
        base.OnEnable();

        CacheTransform();
    }

    #region API
    public void Init(Transform dragRoot)
    {
        CacheTransform();
        _dragRootTrans = dragRoot;
        
        _controlCanvas = GetComponentInParent<Canvas>();
        if (null != _controlCanvas)
        {
            _controlScaler = _controlCanvas.GetComponent<CanvasScaler>();

            if (null == _dragRootTrans)
            {
                _dragRootTrans = _controlCanvas.transform;
            }
        }

        if (null != _controlCanvas && null != _controlScaler)
        {
            // Reference height 1080 on a canvas 540 pixels tall gives 2, so each pixel of pointer
            // movement moves two reference units.
            _pixelSizeAdjustmentY = _controlScaler.referenceResolution.y / _controlCanvas.pixelRect.height;
        }

        // Looks for a camera among the parents first, then falls back to Camera.main; the
        // world-space path needs one.
        _controlCamera = GetComponentInParent<Camera>();
        if (null == _controlCamera)
        {
            _controlCamera = Camera.main;
        }

        Debug.Log("Cur Get Drag Controller Camera is:" + (null != _controlCamera ? _controlCamera.name : "null"));

        // Syncs the target with the current position; SetTargetPos then sees no change and leaves
        // _needUpdate unset.
        _targetPos = Position;
        SetTargetPos(this._position);

        InitEvent();
    }

    private void CacheTransform()
    {
        CacheTransform(false);
    }
    /// <summary>
    /// Caches only once unless forced. _rectTrans is null for non-RectTransforms or with
    /// ForceWorldPos, which routes every other method to the world-space path.
    /// </summary>
    private void CacheTransform(bool force)
    {
        if(null==DragTarget)
        {
            DragTarget = this.transform;
        }

        if (null == _trans || force)
        {
            _trans = DragTarget;
            _rectTrans = ForceWorldPos ? null : _trans as RectTransform;
        }
    }
    #endregion


    #region handle mouse event

    private bool _initedEvent;

    private void InitEvent()
    {
        // Prevents a second subscription when Init runs again.
        if(_initedEvent)
        {
            return;
        }

        var ge = UIEventTrigger.Get(this.gameObject);
        ge.OnDragBegin += OnBeginDrag;
        ge.OnDragEnd += OnEndDrag;
        ge.OnDraging += OnDrag;

        _initedEvent = true;
    }

    private void RemoveEvent()
    {
        if(!_initedEvent)
        {
            return;
        }

        var ge = UIEventTrigger.Get(this.gameObject);

        if(null!=ge)
        {
            ge.OnDragBegin -= OnBeginDrag;
            ge.OnDragEnd -= OnEndDrag;
            ge.OnDraging -= OnDrag;
        }
        
    }

    public virtual void DoBeginDrag()
    {
        if (!DragEnable)
            return;

        if (null != _dragRootTrans)
        {
            // Reparents to the drag root while keeping the world pose.
            Trans.SetParent(_dragRootTrans, true);
        }

        _draging = true;
        _needUpdate = true;
        // Restarts the target from the actual position so drag deltas build from where the object
        // currently is.
        _targetPos = _position;
    }

    public virtual void DoEndDrag()
    {

        if (!DragEnable)
            return;


        _draging = false;

        // World objects take one last target at the pointer's release point.
        if (null == _rectTrans)
        {
            SetTargetPosBaseOnCamera();
        }
    }

    public virtual void DoDraging(Vector2 delta)
    {
        if (!DragEnable)
            return;

        if (!_draging)
            return;


        if (null != _rectTrans)
        {
            // Scales the delta to canvas units, then zeroes any axis that is locked.
            _dragDelta = delta * _pixelSizeAdjustmentY;
            _dragDelta = new Vector2(Horizontal ? _dragDelta.x : 0,Vertical ? _dragDelta.y : 0);
            // Deltas add to _targetPos rather than the lagging _position, so fast drags are not
            // lost while the object catches up.
            SetTargetPos(_targetPos + _dragDelta);
        }
        else
        {
            SetTargetPosBaseOnCamera();
        }
    }

    public void SetTargetPos(Vector3 targetPos)
    {
        // Only raises the flag; LateUpdate clears it after the move settles.
        if (targetPos != _targetPos && !_needUpdate)
        {
            _needUpdate = true;
        }
        _targetPos = targetPos;
    }

    public void SetDragTarget(Transform target)
    {
        DragTarget = target;

        // Forces a re-cache so the position accessors switch to the new target.
        CacheTransform(true);
    }

    public virtual void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        DoBeginDrag();
    }

    public virtual void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        DoEndDrag();
    }

    public virtual void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        DoDraging(eventData.delta);
    }

    #endregion
    public void SetTargetPosBaseOnCamera()
    {
        if(null!=this._controlCamera)
        {
            // The object's screen z is reused so ScreenToWorldPoint lands on the object's depth
            // plane; locked axes keep the current coordinate.
            Vector3 sourcePosOnScreenvec3 = this._controlCamera.WorldToScreenPoint(this._position);

            this._dragDelta = Util.GetPointerPos();
            _dragDelta.z = sourcePosOnScreenvec3.z;

            _dragDelta = this._controlCamera.ScreenToWorldPoint(_dragDelta);
            _dragDelta=new Vector3(Horizontal ? _dragDelta.x : _position.x, Vertical ? _dragDelta.y : _position.y,_dragDelta.z);
            SetTargetPos(_dragDelta);
        }
        else
        {
            DYLogger.LogWarning("cannot find the camera!thus we cannot get the collect position!");
        }
    } 

    private void LateUpdate()
    {
        // Nothing to do when idle: no pending target and no drag in progress.
        if (!_needUpdate && !_draging)
            return;

        if (null == _trans)
            return;

		#region handle position

		if (DragPositionEnable && _targetPos != _position)
		{
		    // Squared distance against the deviation: a distance of 0.8 gives 0.64 < 1, so the
		    // object snaps; farther away, SmoothDamp continues.
		    if((_position-_targetPos).sqrMagnitude>DragPositionDeviation)
            {
                _position = Vector3.SmoothDamp(_position, _targetPos, ref _dragingVelocity, DragMoveDamp);

                if (!_isMoving)
                    _isMoving = true;
            }
            else
            {
                _position = _targetPos;
            }
		}
        else
        {
            //如果已经没有被拖拽的需求，就停止拖拽的位移
            if(_dragingVelocity!=Vector3.zero)
            {
                // Clears leftover velocity so the tilt below eases back to identity.
                _dragingVelocity = Vector3.zero;
            }

            if (_isMoving)
                _isMoving = false;
        }

		#endregion

		#region handle rotation
		if (DragRotateEnable)
        {
            // Runs while the object is tilted or still moving, so the tilt recovers after the
            // velocity clears.
            if (_trans.rotation != Quaternion.identity || _dragingVelocity != Vector3.zero)
            {
                // Tilt grows with squared speed. With the defaults the factor is 45/(50*4000) =
                // 0.000225, so a speed of 200 gives 40000*0.000225 = 9 degrees, capped at
                // DragMaxRotation.
                _move2RotateRatio = _dragingVelocity.sqrMagnitude * (DragMaxRotation / (DragMove2RotationDamp * 4000f));

                _move2RotateRatio = Mathf.Clamp(_move2RotateRatio, 0, DragMaxRotation);

                // The cross product with forward is perpendicular to the motion, so the object
                // leans about that axis; zero velocity normalizes to zero, giving the identity
                // rotation.
                _targetEulerRoatation = Vector3.Cross(_dragingVelocity, Vector3.forward).normalized * _move2RotateRatio;

                _targetRoatation = Quaternion.Euler(_targetEulerRoatation);

                if (_targetRoatation != _trans.rotation)
                {
                    // Both sides are normalized to -180..180, so 359 and -1 compare as equal
                    // rather than 360 apart.
                    if ((ClameVector(_trans.rotation.eulerAngles) - ClameVector(_targetEulerRoatation)).sqrMagnitude>DragRotationDeviation)
                    {
                        _trans.rotation = Quaternion.Lerp(_trans.rotation, _targetRoatation, DragRotateDamp);

                        if (!_isMoving)
                            _isMoving = true;
                    }
                    else
                    {
                        _trans.rotation=_targetRoatation;
                    }
                }
            }
        }
        else {
            _isMoving = _isMoving || false;
        }
        #endregion

        // Finished only when the drag is over and neither position nor tilt moved this frame.
        if (!_isMoving && _needUpdate && !_draging)
        {
            // Fires once per settled move; clearing _needUpdate makes later frames exit early
            // until a new target or drag arrives.
            MoveFinishHandle.Invoke();
            _needUpdate = false;
        }
    }

    private Vector3 ClameVector(Vector3 originVec)
    {
        originVec.Set(ClameVector(originVec.x),ClameVector(originVec.y),ClameVector(originVec.z));

        return originVec;
    }

    /// <summary>
    /// Folds an angle beyond ±180: 270 gives 270-360*(0+1) = -90, and -270 gives -270+360 = 90.
    /// </summary>
    private float ClameVector(float originCoor)
    {
        float resultCoor = originCoor;

        if (originCoor > 180)
        {
            resultCoor = originCoor - 360 * ((int)(originCoor / 360f) + 1);
        }
        else if (originCoor < -180)
        {
            resultCoor = originCoor + 360 * ((int)(originCoor / -360f) + 1);

        }

        return resultCoor;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        // Unsubscribes from the drag events that InitEvent added.
        RemoveEvent();
    }
}
