/*
 * Shows a localized description for a battle state number, and closes itself when ExitButton is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleStateInfoPanel : BaseUI
{
    public Text InfoDesc;

    public Button ExitButton;

    protected override void InitEvent()
    {
        // Closing goes through this class's own Show(false) override.
        ExitButton.onClick.AddListener(() => { Show(false); });
    }

    public override void Show(bool show, params object[] args)
    {
        base.Show(show, args);
    }

    public override void Show(bool show)
    {
        base.Show(show);
    }

    public void UpdatePanel(int battleState)
    {
        // Only states 1 to 3 have text; any other value leaves the previous description on screen.
        switch (battleState)
        {
            case 1:
                InfoDesc.text = GameMsgManager.GetMsg("battle", "battle_first_state_desc"); break;
            case 2:
                InfoDesc.text = GameMsgManager.GetMsg("battle", "battle_second_state_desc"); break;
            case 3:
                InfoDesc.text = GameMsgManager.GetMsg("battle", "battle_third_state_desc"); break;
        }
    }
    
    
}
