/*
 * A VIP outlet details popup whose only action is a close button that hides it.
 */
using UnityEngine.Events;
using UnityEngine.UI;

public class VipOutLetInfoPanel : BaseUI
{
    public Button CloseBtn;

    protected override void InitEvent()
    {
        base.InitEvent();
        CloseBtn.onClick.AddListener(()=>
        {
            Show(false);
        });
    }
}
