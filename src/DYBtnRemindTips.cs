/*
 * On pointer down over a Button that is not interactable, shows a dialog tip built from the
 * button_click_tips message with BtnDesStr; interactable buttons show nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class DYBtnRemindTips : ImplMonoBehaviour,IPointerDownHandler
{
    public string BtnDesStr;

    Button button;

    protected override void Start()
    {
        this.button = GetComponent<Button>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        CheckShowDisInterDes();
    }

    void CheckShowDisInterDes()
    {
        // A null BtnDesStr suppresses the tip.
        if (null!=button && null != BtnDesStr && !button.interactable)
        {
            UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("button_click_tips", BtnDesStr));
        }
    }
}
