/*
 * Confirm dialog that destroys its own GameObject directly, without UIManager or OnDestroyEvent.
 */
using UnityEngine;

public class DialogConfirmDownload : DialogConfirmable
{
    public override void DestroySelf()
    {
        Object.Destroy(gameObject);
    }
}
