/*
 * Tracks the exploration team: the IDs of confirmed pokemon, reloaded from SiginResetManager's
 * stored adventure-team data, and the normal and selecting team items chosen in the UI. The ID
 * list decides which main-scene models are shown and is resolved into PokemonInfo objects from the
 * player's own pokemon. ClearData resets all three pieces of state.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExploreTeamModel : Singleton<ExploreTeamModel>
{
    public const int MaxPokemonQueueNum = 3;
    public ExploreNormalTeamItem CurNormalTeamItem;
    public ExploreSelectTeamItem CurSelectingTeamItem;
    
    private List<int> confirmPokemonID = new List<int>();

    public bool HasStorageTeamKey
    {
        get
        {
            // Reading this property has a side effect: it reloads confirmPokemonID from local
            // storage, replacing whatever IDs the list held.
            GetLocalTeamData();
            return confirmPokemonID.Count > 0;
        }
    }

    public List<int> ConfirmPokemonID{
        get{
            return confirmPokemonID;
        }
    }

    public void ClearData()
    {
        confirmPokemonID.Clear();
        CurNormalTeamItem = null;
        CurSelectingTeamItem = null;
    }

    public List<PokemonInfo> GetConfirmInfosByID()
    {
        List<PokemonInfo> time = new List<PokemonInfo>();
        List<PokemonInfo> list = InfoManager.Instance.CurPlayerInfo.PlayerSelfPokemonInfo;
        // Entries follow confirmPokemonID order. List.Find yields null when no owned pokemon has
        // the tag, so the result can hold null entries.
        for (int i = 0; i < confirmPokemonID.Count; i++)
        {
            time.Add(list.Find((PokemonInfo info) =>
            {
                return info.PokemonTag == confirmPokemonID[i];
            }));
        }
        return time;
    }

    public void CheckModelDataInQueue()
    {
        foreach (var VARIABLE in USingleton<MainSceneModelController>.Instance.TotalPokemonModelDic.Keys)
        {
            // The key's text must start with three digit characters, which become the ID checked
            // against the team; a key printing as 123045 gives 123. Models whose ID is in the team
            // are shown, and all others are hidden.
            int keyID = int.Parse(VARIABLE.ToString().Substring(0, 3));
            GameObject beChangingModel = USingleton<MainSceneModelController>.Instance.TotalPokemonModelDic[VARIABLE];
            if (beChangingModel != null)
            {
                if (confirmPokemonID.Contains(keyID))
                {
                    beChangingModel.SetActive(true);
                }
                else
                {
                    beChangingModel.SetActive(false);
                }
            }
        }
    }

    public void ForceShowTeamModelByID(int modelID){
        GameObject beChangingModel;
        // Uses modelID as the whole dictionary key, unlike the three-digit prefix match above. A
        // missing key does nothing.
        if (USingleton<MainSceneModelController>.Instance.TotalPokemonModelDic.TryGetValue(modelID ,out
            beChangingModel))
        {
            beChangingModel.SetActive(true);
        }
    }

    public void GetLocalTeamData()
    {
        // Clearing first makes the list an exact copy of the stored data, with no IDs left from an
        // earlier load.
        confirmPokemonID.Clear();
        List<int> localTeamData = (Singleton<SiginResetManager>.Instance.GetAdventureTeamData());
        localTeamData.ForEach(id =>
        {
            confirmPokemonID.Add(id);
        }
        );
    }

}
