/*
 * Shows a battle card view that can follow the mouse and, for skills with rarity 5, shows up to
 * four SP pips. While the inherited _isShowing flag is true, Update converts the mouse position
 * into ProcessCardLayout's local space each frame and places the card there.
 */
using UnityEngine;
using UnityEngine.UI;


public class BattleProcessCard : BattleBaseCard3D
{

    public GameObject[] SpItems;
    public GameObject PokemonSpContainer;

    [Header("初始x旋转角度")]
    public float OriRotaX = 30f;

    public override void UpdateData(BattleCardInfo info)
    {
        base.UpdateData(info);

        PokeSkillInfo skillInfo;
        BattleUtil.Instance.TryGetSkillInfoByCardSkillID(info.SkillID, out skillInfo);

        if (skillInfo.SkillRarity == 5)
        {
            this.PokemonSpContainer.SetActive(true);

            BattlePokeInfo pokeInfo;
            BattleUtil.Instance.TryGetPokeInfoByCardSkillID(info.SkillID, out pokeInfo);

            this.UpdateSpShow(pokeInfo.PokeSp);
        }
        else
        {
            this.PokemonSpContainer.SetActive(false);
        }
    }

    public void UpdateSpShow(int curSp)
    {
        // Values outside 0 to 4 are ignored and leave the pips as they were; otherwise the first
        // curSp items are shown. Example: curSp 2 with four items turns items 0 and 1 on and items
        // 2 and 3 off.
        if (curSp < 0 || curSp > 4)
        {
            return;
        }

        for(int i = 0; i < this.SpItems.Length; i++)
        {
            if (i < curSp)
            {
                this.SpItems[i].SetActive(true);
            }
            else
            {
                this.SpItems[i].SetActive(false);
            }
        }
    }

    public void UpdatePos(Vector2 pos)
    {
        RectTransform targetTrans = this.transform as RectTransform;

        // Setting the pivot and anchors to the centre makes pos the offset of the card's centre
        // from the parent's centre.
        targetTrans.pivot = Vector2.one * 0.5f;
        targetTrans.anchorMin = targetTrans.anchorMax = Vector2.one * 0.5f;

        targetTrans.anchoredPosition = pos;
    }

    void Update()
    {
        if (this._isShowing)
        {

            Vector3 mousePos = Input.mousePosition;
            Vector2 localCursor;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(BattleManager.Instance.Controller.BattleUIRoot.ProcessCardLayout.transform as RectTransform, mousePos, BattleManager.Instance.Controller.CanvasUI.worldCamera, out localCursor);

            this.UpdatePos(localCursor);
        }
    }

}
