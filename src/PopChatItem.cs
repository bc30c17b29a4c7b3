/*
 * Fills one chat bubble, choosing the self or other text and background by whether the current
 * player sent the message.
 */
using UnityEngine.UI;
using UnityEngine;

public class PopChatItem : BaseUI
{
    public GameObject imageBGOther;
    public GameObject imageBGSelf;
    public Text TextChatContSelf;
    public Text TextChatContOther;
    #region Init

    #endregion

    #region Update

    public void UpdateChatCont(ChatMessageInfo info)
    {
        // Only the matching text and background are set; the other pair is left as it was.
        var isSelf = info.sendID == InfoManager.Instance.PlayerID;
        if (isSelf)
        {
            TextChatContSelf.text = info.content;
            imageBGSelf.SetActive(isSelf);
        }
        else
        {
            TextChatContOther.text = info.content;
            imageBGOther.SetActive(!isSelf);
        }
    }



    #endregion

    #region EventHandler


    #endregion

    #region Listener


    #endregion
}
