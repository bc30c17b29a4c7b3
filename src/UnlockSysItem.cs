/*
 * Shows an unlocked system's localized name and icon, both looked up by its tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockSysItem : BaseUI
{
    public Image UnlockItemIcon;
    public Text TextSys;

    public void UpdateItem(int sysTag)
    {
        // The name key embeds the tag: tag 3 reads "player_unlock_system_name_3".
        string unlockLanguageTag = string.Format("player_unlock_system_name_{0}", sysTag);
        TextSys.text = GameMsgManager.GetMsg("playerinfo", unlockLanguageTag);
        this.UnlockItemIcon.sprite = GenericResourceManager.Instance.GetSystemIcon(sysTag);
    }

}
