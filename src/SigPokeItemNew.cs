/*
 * Shows one PokemonInfo as an icon plus a power number. When info is null it hides the icon, the
 * power image and the power text.
 */
using UnityEngine;
using UnityEngine.UI;

public class SigPokeItemNew : BaseUI {

    public Image ImgaePoke;

    public Text TextPower;

    public GameObject ImagePower;

    public void UpdateItem(PokemonInfo info)
    {
        if (info != null)
        {
            // Icon key is tag times ten plus rank. For example, tag 25 with rank 3 gives the key
            // "253".
            int pokeIconTag = info.PokemonTag * 10 + info.PokemonRank;

            ImgaePoke.sprite = GenericResourceManager.Instance.GetIcon(pokeIconTag.ToString());

            TextPower.text = InfoManager.CalculatePokemonPower(info).ToString();
            ImgaePoke.gameObject.SetActive(true);
            ImagePower.gameObject.SetActive(true);
            TextPower.gameObject.SetActive(true);
        }
        else
        {
            ImgaePoke.gameObject.SetActive(false);
            ImagePower.gameObject.SetActive(false);
            TextPower.gameObject.SetActive(false);
        }
    }
}
