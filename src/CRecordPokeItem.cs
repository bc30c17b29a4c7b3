/*
 * Draws one team member in a record row: a head icon, a power label and a frame chosen by
 * awakening level from an inspector-set list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CRecordPokeItem : BaseUI
{
    public Image Frame;
    public Image HeadIcon;
    public Text TextPower;

    public List<ImageGos> CurImageGoDatas;

    public void UpdateItem(StartUpAddtionInfo.AdittonPokeInfo info)
    {
        // Icon key is pokeTag * 10 + PokeRank: tag 25 and rank 3 give "253".
        int pIconID = info.pokeTag * 10 + info.PokeRank;
        HeadIcon.sprite = GenericResourceManager.Instance.GetIcon(pIconID.ToString());
        TextPower.text = string.Format("x{0}", info.PokePower);

        Frame.sprite = GetSprite(info.PokeAwake);
    }

    /// <summary>
    /// The first entry with a matching AwakeLv wins; no match leaves the frame sprite null.
    /// </summary>
    Sprite GetSprite(int awakeLv)
    {
        for (int i = 0; i < CurImageGoDatas.Count; i++)
        {
            if (CurImageGoDatas[i].AwakeLv == awakeLv)
            {
                return CurImageGoDatas[i].CurSprite;
            }
        }
        return null;
    }

    [System.Serializable]
    public class ImageGos
    {
        public int AwakeLv;
        public Sprite CurSprite;
    }
}
