/*
 * Shows one pokemon cell on the training ground: its icon, awakening frame, localized name and a
 * bar of how many of its practice classes are counted as unlocked. UpdateData caches the
 * PokemonInfo. A click passes this item to the training ground panel, which opens the class list
 * for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainGrPokeItem : BaseUI
{
    public Image ImageHead;
    public Image ImageOutFrame;
    public Text TextName;
    public Slider SlierPoke;
    public Text TextSlider;
    public Button BtnSlt;
    public GameObject RedPointGO;

    public PokemonInfo CacheInfo { get; private set; }

    protected override void InitEvent()
    {
        base.InitEvent();
        BtnSlt.onClick.AddListener(()=> {
            PockmonManager.Ins.CurTrainGrPanel.OnPokeItemSlt(this);
        });
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
    }

    public void UpdateData(PokemonInfo info)
    {
        CacheInfo = info;
        // The icon key is tag times ten plus rank, so tag 25 at rank 2 looks up "252".
        int key = info.PokemonTag * 10 + info.PokemonRank;
        ImageHead.sprite = GenericResourceManager.Instance.GetIcon(key.ToString());
        ImageOutFrame.sprite = GenericResourceManager.Instance.GetPokeAwakeBG(info.PokeAwake);

        // Any exception from the name lookup is caught so the rest of the cell still updates; the
        // name text then keeps its previous value.
        try
        {
            ClientPokeConfigData data = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
            if(data != null)
            {
                string name = data.GetNameByRank(info.PokemonRank);
                TextName.text = GameMsgManager.GetMsg("pockmon_name", name);
            }
        }
        catch (System.Exception)
        {
            
        }

        int count = PockmonManager.Ins.GetPractiHasLockClass(info.PokemonTag);
        int total = PockmonManager.Ins.GetPractiAllClass(info.PokemonTag).Count;
        // Multiplying by 1f makes this float division; 2 of 5 classes gives 0.4 and the label
        // "2/5".
        SlierPoke.value =1f* count / total;
        TextSlider.text = string.Format("{0}/{1}", count, total);

        // The red point object is optional, so cells without one skip this.
        if (RedPointGO != null)
        {
            RedPointGO.gameObject.SetActive(PockmonManager.Ins.JudgePracticeRedPointState(info));
        }
    }
}
