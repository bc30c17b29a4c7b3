/*
 * Places a portal from map settings and sends the player to its destination. InitTrigger reads the
 * portal's position and target by portalID and shows the active or inactive marker.
 * SendToPortalDestnation hides the player and disables its NavMeshAgent, waits portalLeaveTime,
 * and moves the main camera linearly to the target plus the camera's art offset. It then shows the
 * appear effect and, after portalAppearTime, puts the player on the target and clears
 * IsTransfering and CurPortalTrigger on the map controller. The camera's travel time uses the
 * speed given through SetGeneralPortalSpeed.
 */
using DG.Tweening;
using UnityEngine;

public class ExplorePortalTrigger : ImplMonoBehaviour
{
    [Header("触发半径")]
    public float Radius = 0.5f;

    public AdventurePortalInfo portalInfo;

    [Header("已激活状态")]
    public GameObject ActiveStatusGO;
    [Header("未激活状态")]
    public GameObject UnActiveStatusGO;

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

    GameObject curPlayer
    {
        get
        {
            return USingleton<ExploreMapController>.Instance.CurPlayer;
        }
    }

    private UnityEngine.AI.NavMeshAgent curAgent
    {
        get
        {
            return curPlayer.GetComponent<UnityEngine.AI.NavMeshAgent>();
        }
    }

    float portalSpeed;
    Transform targetPoint;

    public Transform TargetPoint
    {
        get
        {
            return targetPoint;
        }
    }

    public bool IsInPortalCenter
    {
        get
        {
            bool result = false;

            // True when any collider tagged Player lies within Radius; the default 0.5 needs the
            // player almost on the portal's centre.
            Collider[] hits = Physics.OverlapSphere(this.transform.position, Radius);
            for (int i = 0; i < hits.Length; i++)
            {
                if (hits[i].CompareTag("Player"))
                {
                    result = true;
                }
            }
            return result;
        }
    }

    public void InitTrigger(MapPointSettings settings)
    {
        this.transform.position = settings.GetPortalPos(portalInfo.portalID).transform.position;
        targetPoint = settings.GetPortalDestnation(portalInfo.portalID).transform;

        SetTriggerStatus();
    }

    public void SetTriggerStatus()
    {
        if (portalInfo != null)
        {
            if (ActiveStatusGO != null)
            {
                ActiveStatusGO.SetActive(portalInfo.portalActived);
            }
            if (UnActiveStatusGO != null)
            {
                UnActiveStatusGO.SetActive(!portalInfo.portalActived);
            }
        }
    }

    public void SendToPortalDestnation()
    {
        if (portalInfo != null && targetPoint != null)
        {
            ShowDisappearEffect();

            // Travel time is distance over speed: a camera 30 units from the target plus offset,
            // with portalSpeed 15, moves for 2 seconds.
            Vector3 cameraOffset = new Vector3(mainCameraParam.XOffset, mainCameraParam.YOffset, mainCameraParam.ZOffset);
            Vector3 realTargetPos = targetPoint.position + cameraOffset;
            float duration = Vector3.Distance(mainCamera.transform.position, realTargetPos) / portalSpeed;

            // The agent stays disabled while the player is hidden and its position is later set
            // directly.
            curAgent.enabled = false;
            curPlayer.SetActive(false);

            // Stays true from here until the player reappears at the target.
            USingleton<ExploreMapController>.Instance.IsTransfering = true;

            Loom.QueueOnMainThreadWithDely(() =>
            {
                mainCamera.transform.DOMove(realTargetPos, duration).SetEase(Ease.Linear).OnComplete(() =>
                {
                    ShowAppearEffect();
                    Loom.QueueOnMainThreadWithDely(() =>
                    {
                        curPlayer.SetActive(true);
                        // Re-enabling the agent is queued rather than done inline, while the
                        // position below is set directly in this callback.
                        Loom.QueueOnMainThreadWithDely(() =>
                        {
                            curAgent.enabled = true;
                        }, 0f);
                        curPlayer.transform.position = targetPoint.position;

                        USingleton<ExploreMapController>.Instance.IsTransfering = false;
                        // Ends the controller's hold on this portal once the transfer is over.
                        USingleton<ExploreMapController>.Instance.CurPortalTrigger = null;
                    }, USingleton<ExploreMapController>.Instance.portalAppearTime);
                });
            }, USingleton<ExploreMapController>.Instance.portalLeaveTime);
        }
    }

    public void SetGeneralPortalSpeed(float flySpeed)
    {
        portalSpeed = flySpeed;
    }

    void ShowDisappearEffect()
    {
        USingleton<ExploreEffectController>.Instance.ShowEffect(ExploreEffectName.kHidePortalEffect, curPlayer.transform.position);
    }

    void ShowAppearEffect()
    {
        USingleton<ExploreEffectController>.Instance.ShowEffect(ExploreEffectName.kShowPortalEffect, targetPoint.transform.position);
    }
}
