/*
 * Drives the explore-scene main camera. InitCamera sets the fixed art rotation and field of view,
 * and in PvP mode places the camera at the configured offset from the map's PvP portal point.
 * After that, LateUpdate eases the camera toward the same offset from the current player every
 * frame, except while a transfer is in progress.
 */
using UnityEngine;

/// <summary>
/// 探险场景美术主视角 英雄偏移 视野角度配置
/// </summary>
public class ExploreCameraForArt : MonoBehaviour
{
    [Header("旋转系数")]
    public float offsetRotation= 1;

    [Header("旋转角度")]
    public Vector3 baseRotation = new Vector3(48, 217, 0);

    //相对玩家位置偏移
    [Header("相对玩家位置偏移,X/Y/Z")]
    public float XOffset = -2;
    public float YOffset = 5f;
    public float ZOffset = 3f;

    private GameObject player { get { return USingleton<ExploreMapController>.Instance.CurPlayer; } }//获取玩家信息
    public void InitCamera()
    {
        // Only in PvP mode does the camera snap to a starting position here; otherwise its
        // position is left to LateUpdate's follow.
        if (Singleton<ExploreModel>.Instance.HasPvPGameMode)
        {
            Vector3 camerpos = USingleton<ExploreMapController>.Instance.CurMapSettings.PvPCenterPortalPoint.transform.position;
            transform.position = camerpos + new Vector3(XOffset, YOffset, ZOffset);
        }
        transform.eulerAngles = baseRotation;//初始化主摄像机角度
        // The field of view is set to 57 in code, so any value set on the Camera component is
        // replaced when InitCamera runs.
        GetComponent<Camera>().fieldOfView = 57;
    }
    void LateUpdate()
    {
        // Following pauses while the map controller reports a transfer, so the camera holds still
        // instead of chasing the player's jump.
        if (player!=null&& !USingleton<ExploreMapController>.Instance.IsTransfering)
        {
            Vector3 offset = new Vector3(XOffset, YOffset, ZOffset);
            Vector3 goalCameraPoint = player.transform.position + offset;
            // Each frame closes deltaTime * 10 of the remaining gap. At 60 fps that is about a
            // sixth of it, so the camera lags slightly behind quick moves.
            transform.position = Vector3.Lerp(transform.position, goalCameraPoint, Time.deltaTime * 10.0f);

            AdjustCameraForArt();

        }
    }

    //直接调整方法
    void AdjustCameraForArt()
    {

    }

    //开始旋转
    void StartRotate(Vector3 eulerAngle)
    {
        Quaternion eulerQuaternion = Quaternion.Euler(eulerAngle);
        // This slerps only part of the way per call (deltaTime * 20), so the target rotation is
        // reached only if it is called over several frames.
        transform.rotation = Quaternion.Slerp(transform.rotation, eulerQuaternion, Time.deltaTime * 20f);
    }
}
