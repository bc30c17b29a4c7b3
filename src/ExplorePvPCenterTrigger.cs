/*
 * Moves the player to the PvP centre and starts matching. SendToPvPCenter hides the player,
 * disables the agent, sets IsTransfering and moves the main camera to the centre portal point plus
 * the camera's art offset, at the speed given by SetGeneralPortalSpeed. Then the player reappears
 * on that point and StartPvPMatch opens AutoExplorePanel, turns the player toward this trigger,
 * sets IsLocking, clears CenterTrigger and asks ExploreManager to begin matching. IsNearPvPCenter
 * checks for a Player collider within radius.
 */
using DG.Tweening;
using SprotoType;
using static SprotoType.c2s;
using UnityEngine;

public class ExplorePvPCenterTrigger : ImplMonoBehaviour
{
    [Header("对战中心检测半径")]
    public float radius = 2f;

    float portalSpeed;

    public bool IsNearPvPCenter
    {
        get
        {
            bool result = false;
            Collider[] hits = Physics.OverlapSphere(this.transform.position, radius);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].CompareTag("Player"))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }

    GameObject curPlayer
    {
        get
        {
            return USingleton<ExploreMapController>.Instance.CurPlayer;
        }
    }

    UnityEngine.AI.NavMeshAgent curAgent
    {
        get
        {
            // Taken from the map controller, not read from the player object.
            return USingleton<ExploreMapController>.Instance.CurAgent;
        }
    }


    Camera mainCamera
    {
        get
        {
            return Camera.main;
        }
    }

    ExploreCameraForArt mainCameraParam
    {
        get
        {
            return mainCamera.GetComponent<ExploreCameraForArt>();
        }
    }

    public void SendToPvPCenter()
    {
        Vector3 cameraOffset = new Vector3(mainCameraParam.XOffset, mainCameraParam.YOffset, mainCameraParam.ZOffset);
        Vector3 realTargetPos = USingleton<ExploreMapController>.Instance.CurMapSettings.PvPCenterPortalPoint.transform.position + cameraOffset;
        float duration = Vector3.Distance(mainCamera.transform.position, realTargetPos) / portalSpeed;

        curPlayer.SetActive(false);
        curAgent.enabled = false;

        USingleton<ExploreMapController>.Instance.IsTransfering = true;
        // A camera already within 0.5 of the target skips the tween; at a distance of 0.3 the
        // player is placed and matching starts at once.
        if (Vector3.Distance(mainCamera.transform.position, realTargetPos) > 0.5f)
        {
            mainCamera.transform.DOMove(realTargetPos, duration).SetEase(Ease.Linear).OnComplete(() =>
            {
                SetPlayerMatchAction();
            });
        }
        else
        {
            SetPlayerMatchAction();
        }
    }

    private void SetPlayerMatchAction()
    {
        curPlayer.SetActive(true);
        // The player is placed while its agent is still disabled, then the agent is turned back on
        // at the centre point.
        curPlayer.transform.position = USingleton<ExploreMapController>.Instance.CurMapSettings.PvPCenterPortalPoint.transform.position;
        curAgent.enabled = true;
        StartPvPMatch();
    }

    public void StartPvPMatch()
    {
        // 设置提示icon位置
        AutoExplorePanel explorePanel = UIManager.Instance.ShowUI<AutoExplorePanel>(true);
        // Updates the hint icon's position on the panel opened just above.
        explorePanel.UpdateHintPos();

        USingleton<ExploreMapController>.Instance.CurPlayer.transform.LookAt(this.transform);
        USingleton<ExploreMapController>.Instance.IsLocking = true;
        USingleton<ExploreMapController>.Instance.CenterTrigger = null;

        ExploreManager.Instance.AdventureBeginMatchHandle();
    }

    public void SetGeneralPortalSpeed(float flySpeed)
    {
        portalSpeed = flySpeed;
    }
}
