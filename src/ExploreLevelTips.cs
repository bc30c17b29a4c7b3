/*
 * Explains why a level button cannot be pressed. On pointer release, if this tip is enabled but
 * the Button itself is not interactable, it shows a localized message built from BtnDesStr with
 * LimitPlayerLevel filled in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ExploreLevelTips : ImplMonoBehaviour,IPointerUpHandler
{
    [Header("玩家限制等级")]
    public int LimitPlayerLevel;

    private Button button;
    private bool interactable = true;

    public string BtnDesStr = "explore_Map_lock_desc";
    public bool Interactable { get { return interactable; } set { interactable = value;  } }
    protected override void Start()
    {
        button = GetComponent<Button>();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        CheckShowDisInterDes();
    }

    /// <summary>
    /// 提示无法交互的原因
    /// </summary>
    private void CheckShowDisInterDes()
    {
        // The message appears only when this tip's own flag is on and the Button is disabled.
        // While a drag has switched the flag off, releasing on a locked button stays silent.
        if(interactable && button != null && BtnDesStr != null && !button.interactable)
        {
            //tips的字符串
            string tips = string.Format(GameMsgManager.GetMsg("button_click_tips", BtnDesStr), LimitPlayerLevel);
            UIManager.Instance.ShowDialogTips(tips);
        }
    }
}
