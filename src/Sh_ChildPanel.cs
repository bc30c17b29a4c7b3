/*
 * Shop sub-panel that shows one of four sections (gold, item, poke, mail), chosen by an integer
 * passed to Show, and wires purchase buttons that spend one currency to gain another resource.
 * Each purchase button reads its price by parsing the Text under the button. It passes that price
 * to Sh_Mg's DiamondModify or GoldModify with isAdd false. The reward and the success toast are
 * granted only in the success callback. Opening the gold section also refreshes a pooled list of
 * Sh_PayItem rows from the IAP config.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Sh_ChildPanel : BaseUI
{
    /// <summary>
    /// Prefab that UIManager instantiates under ShPayItemLayout whenever the pool has fewer rows
    /// than the config has payment entries.
    /// </summary>
    public GameObject ShPayItemPref;
    public Transform ShPayItemLayout;
    /// <summary>
    /// Source of the pay rows; it is converted to a fresh PaymentInfo list every time section 1
    /// opens.
    /// </summary>
    public Sh_IapConfigData ShPayData;

    [Space(10)]
    public GameObject _goldP;

    [Space(10)]
    public GameObject _itemP;

    [Space(10)]
    public GameObject _pokeP;

    [Space(10)]
    public GameObject _mailP;

    public Button BtnGetGoldLeft;
    public Button BtnGetGoldRight;
    public Button BtnGetItemDmg;
    public Button BtnGetItemLift;
    public Button BtnGetItemArmor;
    public Button BtnGetPoke;
    public Button BtnReturn;

    /// <summary>
    /// Pool of pay rows that grows but never shrinks; rows beyond the current config count are
    /// hidden rather than destroyed.
    /// </summary>
    List<Sh_PayItem> _cachePayItems = new List<Sh_PayItem>();
    public override void Show(bool show, params object[] args)
    {
        if (show)
        {
            // All four sections are hidden first, so only the one chosen by args[0] stays active;
            // an index outside 1–4 leaves every section hidden.
            _goldP.SetActive(false);
            _itemP.SetActive(false);
            _pokeP.SetActive(false);
            _mailP.SetActive(false);
            // Show(true) needs at least one argument, and args[0] must be a boxed int for this
            // unboxing cast.
            int _index = (int)args[0];
            switch (_index)
            {
                case 1:
                    _goldP.SetActive(true);
                    // Only the gold section rebuilds content from config; the other sections show
                    // what the prefab already holds.
                    UpdatePayItems();
                    break;
                case 2:
                    _itemP.SetActive(true);
                    break;
                case 3:
                    _pokeP.SetActive(true);
                    break;
                case 4:
                    _mailP.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        // Runs for both showing and hiding, after the section visibility has been set.
        base.Show(show, args);
    }

    protected override void InitEvent()
    {
        base.InitEvent();
        this.BtnGetGoldLeft.onClick.AddListener(
            delegate ()
            {
                // The price is taken from the button label, so the label must be a plain integer
                // such as "50" for int.Parse to accept it.
                int needCost = int.Parse(BtnGetGoldLeft.GetComponentInChildren<Text>().text);
                // DiamondModify returns without calling back when diamonds are short, so the 500
                // gold is added only after a successful deduction; e.g. 120 diamonds with a label
                // of "50" leaves 70 diamonds, then 500 gold is added.
                Sh_Mg.Ins.DiamondModify(needCost, false, delegate ()
                {
                    Sh_Mg.Ins.GoldModify(500, true, null);
                    Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Purchase success!!!");
                });
            }
        );

        this.BtnGetGoldRight.onClick.AddListener(
            delegate ()
            {
                int needCost = int.Parse(BtnGetGoldRight.GetComponentInChildren<Text>().text);
                Sh_Mg.Ins.DiamondModify(needCost, false, delegate ()
                {
                    Sh_Mg.Ins.GoldModify(1000, true, null);
                    Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Purchase success!!!");
                });
            }
        );

        this.BtnGetItemDmg.onClick.AddListener(
            delegate ()
            {
                int needCost = int.Parse(BtnGetItemDmg.GetComponentInChildren<Text>().text);
                // Items are paid in gold; the counter rises only in the success callback, so a
                // shortage leaves it unchanged.
                Sh_Mg.Ins.GoldModify(needCost, false, delegate ()
                 {
                     Sh_Mg.Ins.ItemDmgNum++;
                     Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Purchase success!!!");
                 });
            }
        );

        this.BtnGetItemLift.onClick.AddListener(
            delegate ()
            {
                int needCost = int.Parse(BtnGetItemLift.GetComponentInChildren<Text>().text);
                Sh_Mg.Ins.GoldModify(needCost, false, delegate ()
                {
                    Sh_Mg.Ins.ItemLiftNum++;
                    Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Purchase success!!!");
                });
            }
        );

        this.BtnGetItemArmor.onClick.AddListener(
            delegate ()
            {
                int needCost = int.Parse(BtnGetItemArmor.GetComponentInChildren<Text>().text);
                Sh_Mg.Ins.GoldModify(needCost, false, delegate ()
                {
                    Sh_Mg.Ins.ItemArmorNum++;
                    Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Purchase success!!!");
                });
            }
        );

        this.BtnGetPoke.onClick.AddListener(
            delegate ()
            {
                // The skin is a one-time purchase, and the persisted HasBuySkin flag stops a
                // second charge before any price is parsed.
                if (Sh_Mg.Ins.HasBuySkin)
                {
                    Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Has Purchased!!!");
                    return;
                }
                int needCost = int.Parse(BtnGetPoke.GetComponentInChildren<Text>().text);
                Sh_Mg.Ins.GoldModify(needCost, false, delegate ()
                {
                    Sh_Mg.Ins.HasBuySkin = true;
                    Sh_Mg.Ins.CurSheScCtr.ShowPopPabel("Purchase success!!!");
                });
            }
            );

        this.BtnReturn.onClick.AddListener(
            delegate ()
            {
                // Calling Show(false) with no arguments is fine, because args are only read when
                // show is true.
                Show(false);
            }
        );
    }

    /// <summary>
    /// Walks to the larger of the pool size and the config count: with 3 pooled rows and 5 infos,
    /// rows 0–2 are reused and 3–4 are created; with 5 pooled and 3 infos, rows 3–4 are hidden.
    /// </summary>
    void UpdatePayItems()
    {
        int cacheItemCount = _cachePayItems.Count;
        List<PaymentInfo> listInfo = ShPayData.ChageToPaymentInfo();
        int curItemCount = listInfo.Count;
        int maxCount = Mathf.Max(cacheItemCount, curItemCount);
        for (int i = 0; i < maxCount; i++)
        {
            Sh_PayItem item;
            if (i < cacheItemCount)
            {
                item = _cachePayItems[i];
            }
            else
            {
                item = UIManager.Instance.CreateUI<Sh_PayItem>(ShPayItemPref, ShPayItemLayout);
                _cachePayItems.Add(item);
            }
            if (i < curItemCount)
            {
                item.UpdateItem(listInfo[i]);
                item.gameObject.SetActive(true);
            }
            else
            {
                item.gameObject.SetActive(false);
            }

        }
    }
}
