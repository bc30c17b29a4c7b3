/*
 * Shows one pokemon row of the training list. UpdateData fills its icon, frame, name and badges
 * from a PokemonInfo and decides whether it can be picked; a click reports it to the panel in
 * PockmonManager.Ins.CurTrainPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainPokeItem : BaseUI
{
	public Text TextLV;

	public Text TextName;

	public Image ImageHeadIcon;

	public Image ImageFrame;

	public Image ImageOutFrame;

	public GameObject SltBgGo;

	public GameObject DoubelGO;

	public GameObject HasTrainedGO;

	public GameObject LockPoekGO;

	public Button BtnPoke;

	public PokemonInfo CurInfo { get; private set; }

	public bool HasTrained { get; private set; }

	protected override void InitEvent()
	{
		base.InitEvent();
		BtnPoke.onClick.AddListener(() =>
		{
			PockmonManager.Ins.CurTrainPanel.OnTrainPokeSlt(this);
		});
	}

	public void UpdateData(PokemonInfo info)
	{
        CurInfo = info;
		// Combines tag and rank into the icon key: tag 25, rank 3 gives 25*10+3 = 253, looked up
		// as "253".
		var iconId = info.PokemonTag * 10 + info.PokemonRank;
		ImageHeadIcon.sprite = GenericResourceManager.Instance.GetIcon(iconId.ToString());
        ImageOutFrame.sprite = GenericResourceManager.Instance.GetPokeAwakeBG(info.PokeAwake);
		TextLV.transform.parent.gameObject.SetActive(false);
        TextLV.text = info.PokeLevel.ToString();
        var isDoubleTrainPoke = PockmonManager.Ins.IsDoubleTrainPoke(info.PokemonTag);
        DoubelGO.gameObject.SetActive(isDoubleTrainPoke);
        // Any exception from the name lookup is caught, and TextName then keeps its previous text.
        try
        {
			var clientData = ClientPokeDataConfig.Ins.GetClientDataByPokeTag(info.PokemonTag);
            if (clientData != null)
            {
                var pokeName = clientData.GetNameByRank(info.PokemonRank);
                TextName.text = GameMsgManager.GetMsg("pockmon_name", pokeName);
            }
        }
        catch(System.Exception)
        {
            
        }
		HasTrained = PockmonManager.Ins.IsTrainedPoke(info.PokemonTag);
		if (HasTrained)
            SetSltGO(false);
		HasTrainedGO.SetActive(HasTrained);
        var hasLv = info.PokeLevel > 0;
		LockPoekGO.SetActive(!hasLv);
        // Clickable only when the pokemon has a level above 0 and is not yet trained; a trained
        // row also loses its highlight above.
        BtnPoke.interactable = hasLv && !HasTrained; 
	}
    
    public void SetSltGO(bool show)
    {
        SltBgGo.SetActive(show);
	}
}
