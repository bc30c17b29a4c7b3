/*
 * On a Toggle, shows a tip with the unlock level when the player presses a toggle that is not
 * interactable. The Toggle is fetched in Start, and CurType chooses which of four unlock levels
 * from PokeClientData is read and which message key is shown. Presses on interactable toggles, or
 * with a type outside the four cases, show nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class PokeTglRemindTips : ImplMonoBehaviour, IPointerDownHandler
{
    //当前Tips的类型
    public PokeLibTglType CurType;

    private Toggle toggle;

    // Use this for initialization
    protected override void Start()
    {
        toggle = GetComponent<Toggle>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        CheckShowDisInterDes();
    }

    //检测如果是不能点击的就提示解锁
    private void CheckShowDisInterDes()
    {
        // toggle is null until Start has run, and presses before then show nothing.
        if (toggle != null && !toggle.interactable)
        {
            // The level read in each case is passed to GetMsg as the format argument of that
            // case's message.
            int unLockLv = 0;
            switch (CurType)
            {
                case PokeLibTglType.Strenth:
                    unLockLv = PockmonManager.Ins.PR.PokeClientData.StrenSysUnlockLv;
                    UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_unlock_strength", unLockLv));
                    break;
                case PokeLibTglType.Item:
                    unLockLv = PockmonManager.Ins.PR.PokeClientData.ItemSysUnLockLv;
                    UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_unlock_item", unLockLv));
                    break;
                case PokeLibTglType.Awake:
                    unLockLv = PockmonManager.Ins.PR.PokeClientData.AwakeSysUnLockLv;
                    UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_unlock_awake", unLockLv));
                    break;
                case PokeLibTglType.Evo:
                    unLockLv = PockmonManager.Ins.PR.PokeClientData.EvoSysUnLcokLv;
                    UIManager.Instance.ShowDialogTips(GameMsgManager.GetMsg("pokemon_library", "text_unlock_evolution", unLockLv));
                    break;
            }
        }
    }
}
