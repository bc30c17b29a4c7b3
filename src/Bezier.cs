/*
 * Moves MoveTarget along a smooth DOTween path through five waypoints and draws the same waypoints
 * as a red polyline in the editor. Init copies the world positions of the mover and the four point
 * transforms into line_pointList. StartAction and OnDrawGizmos both call Init first, so the path
 * follows wherever the points currently sit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class Bezier : MonoBehaviour
{
    [Header("移动目标")]
    public GameObject MoveTarget;
    [Header("位置点")]
    public Transform StartPoint;
    public Transform ContolPoint1;
    public Transform ContolPoint2;
    public Transform EndPoint;

    [Header("默认移动的目标--方便画线")]
    public GameObject DefaltMoveTar;
    public float AnimationDuring = 1.0f;
    public AnimationCurve EaseCurve = AnimationCurve.Linear(0, 0, 1, 1);
    [Header("曲线采样精度")]
    public int PathSub = 10;

    public UnityEvent OnStart;
    public UnityEvent OnCompleted;

    Transform cacheMoveTarPos;
  

    List<Transform> point_tranList;
    Vector3[] line_pointList;

    // Use this for initialization
    void Awake()
    {
        Init();
    }


    /// <summary>
    /// Without a MoveTarget nothing is rebuilt and the arrays keep their previous contents.
    /// </summary>
    void Init()
    {
        if (MoveTarget != null)
        {
            cacheMoveTarPos = MoveTarget.transform;
            // The mover's own current position is the first waypoint, so the path starts where the
            // object stands instead of jumping to StartPoint.
            point_tranList = new List<Transform>() {
            cacheMoveTarPos,StartPoint, ContolPoint1, ContolPoint2, EndPoint
        };

            line_pointList = new Vector3[point_tranList.Count];
            for (int i = 0; i < point_tranList.Count; i++)
            {
                line_pointList[i] = point_tranList[i].position;
            }
        }

    }


    public void StartAction()
    {
        Init();
        // CatmullRom passes through every waypoint rather than treating the two control points as
        // pulls. PathSub sets the samples per segment, and yellow is the editor gizmo color of the
        // path.
        cacheMoveTarPos.DOPath(line_pointList, AnimationDuring, PathType.CatmullRom, PathMode.Sidescroller2D, PathSub,Color.yellow).SetEase(EaseCurve).OnComplete(()=> {
            OnCompleted.Invoke();
        });
        OnStart.Invoke();
    }

    /// <summary>
    /// Only swaps the reference; it takes effect at the next Init, such as the next StartAction.
    /// </summary>
    public void ResetMoveTarget()
    {
        MoveTarget = DefaltMoveTar;
    }

    private void OnDrawGizmos()
    {
        Init();
        //检查点顺序绘制线
        Gizmos.color = Color.red;
        for (int i = 0; i < line_pointList.Length - 1; i++)
        {
            Gizmos.DrawLine(line_pointList[i], line_pointList[i + 1]);
        }
    }
}
