/*
 * Battle portrait for the player or an enemy. UpdateChar copies health and the damage range from
 * an EneryData and sets the name, level text, health slider and sprite. For the player, the battle
 * controller's PlayerSkin replaces the sprite once the skin is bought. GetDmg lowers health,
 * clamped at 0, updates the slider and spawns a damage number. It switches to the dead view only
 * when that number's tween sequence completes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sh_chara : BaseUI
{
    public GameObject PopGOPref;
    public Transform PopLayout;

    public Text TextName;
    public Text TextLv;
    public Slider SliderBlod;
    public Image SpriteEntity;

    public enum CharType
    {
        player,
        enery
    }

    public CharType CurCharType;

    public GameObject NormalGO;
    public GameObject DeadGO;

    public int health;
    public int maxDmg;
    public int minDmg;

    protected override void InitUI()
    {
        base.InitUI();
        NormalGO.SetActive(true);
        DeadGO.SetActive(false);
    }

    public void UpdateChar(Sh_ConfigData.LvData.EneryData data)
    {
        health = data.Health;
        maxDmg = data.MaxDmg;
        minDmg = data.MinDmg;

        TextName.text = data.Name;
        TextLv.text = string.Format("lv:{0}", data.Lv);
        SliderBlod.minValue = 0;
        SliderBlod.maxValue = data.Health;
        SliderBlod.value = data.Health;
        // The bought skin applies only to the player type; enemies always use the config sprite.
        if (CurCharType == CharType.player)
        {
            if (Sh_Mg.Ins.HasBuySkin)
            {
                SpriteEntity.sprite = Sh_Mg.Ins.CurBatlCtr.PlayerSkin;
            }
            else
            {
                SpriteEntity.sprite = data.CurSprite;
            }
        }
        else
        {
            SpriteEntity.sprite = data.CurSprite;
        }
    }

    /// <summary>
    /// 获取伤害
    /// </summary>
    /// <param name="dmg"></param>
    public void GetDmg(int dmg)
    {
        // E.g. health 30 and dmg 45 gives -15, which is clamped to 0, so the slider shows empty
        // and the dead view follows after the pop tween.
        health -= dmg;
        if (health < 0)
        {
            health = 0;
        }
        SliderBlod.value = health;
        var popGo = Util.Instantiate(PopGOPref, PopLayout);
        popGo.GetComponentInChildren<Text>().text = dmg.ToString();
        // Health is checked when the tween finishes, not when the hit lands, so any hit before
        // then also counts toward the death check.
        popGo.GetComponentInChildren<DOTweenSequence>().OnDoTweenCommpleteAction += delegate (DOTweenSequence arg)
        {
            Destroy(popGo);
            if (health <= 0)
            {
                NormalGO.SetActive(false);
                DeadGO.SetActive(true);
            }
        };
    }
}
