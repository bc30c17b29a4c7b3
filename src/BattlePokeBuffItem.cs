/*
 * Fills one buff row with its name, remaining duration, icon and description. The config is looked
 * up by InterCeptorTag. The config's BuffTag then decides which buffInfo fields fill the
 * placeholders in the config's BuffDes format string. Tags not listed get an empty description.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattlePokeBuffItem : BaseUI
{
	public Text TextBuffName;
	public Text TextBuffDes;
    public Text TextBuffCount;
    public Image ImageBuff;

    public GameObject LineImageGO;
    public void UpdateBuffItem(PokeBuffInfo buffInfo)
	{
        BattleBuffConfigData config = BaseDataConfig.Instance.GetBattleBuffInfoByTag(buffInfo.InterCeptorTag);

        // Logs and returns when no config exists, leaving the row's earlier texts as they were.
        if (config == null)
        {
            DYLogger.LogError("当前buff配置信息为空,请检查配置信息！");
            return;
        }
		TextBuffName.text = config.BuffName;

		// The counter is hidden for a duration of zero or less, but its text is still written.
		TextBuffCount.gameObject.SetActive(buffInfo.duration >0);
        TextBuffCount.text = buffInfo.duration.ToString();
        if (this.ImageBuff != null)
        {
            // The icon is chosen by buffInfo.BuffTag, while the switch below uses the config's
            // BuffTag.
            ImageBuff.sprite = GenericResourceManager.Instance.GetBattleBuffIcon((int)buffInfo.BuffTag);
        }
		// Most cases pass a magnitude as {0} and the duration as {1}. Taking the absolute value
		// makes a modifier of -2 display as 2, leaving the sign to the description text.
		switch (config.BuffTag)
		{
            case GameConst.BuffTag.kBuffPosion:
            case GameConst.BuffTag.kBuffFrightfulPersence:
			case GameConst.BuffTag.kBuffReflectDamage:
		    case GameConst.BuffTag.kBuffInviolability:
		    case GameConst.BuffTag.kBuffCurse:
		        // Damage is passed as it is, without Mathf.Abs.
		        TextBuffDes.text = string.Format(config.BuffDes, buffInfo.Damage.ToString(),buffInfo.duration.ToString());
		        break;
			case GameConst.BuffTag.kBuffArmorUp:
				int armorUp = buffInfo.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffArmorUp);
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(armorUp).ToString(), buffInfo.duration.ToString());
				break;
			case GameConst.BuffTag.kBuffArmorDown:
				int armorDown = buffInfo.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffArmorDown);
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(armorDown).ToString(), buffInfo.duration.ToString());
				break;
            case GameConst.BuffTag.kBuffPowerUp:
			case GameConst.BuffTag.kBuffPowerDown:
				int power = buffInfo.GetSingleBuffSkillModify(GameConst.BuffTag.kBuffPowerUp);
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(power).ToString(), buffInfo.duration.ToString());
				break;
			case GameConst.BuffTag.kBuffShiled:
			case GameConst.BuffTag.kBuffDaze:
			case GameConst.BuffTag.kBuffTaunt:
			case GameConst.BuffTag.kBuffInvincicle:
			case GameConst.BuffTag.kBuffImmune:
			case GameConst.BuffTag.kBuffDisabled:
			case GameConst.BuffTag.kBuffStealth:
			case GameConst.BuffTag.kBuffDoubleAttack:
			case GameConst.BuffTag.kBuffSilence:
				// These tags supply only the duration, as {0}.
				TextBuffDes.text = string.Format(config.BuffDes, buffInfo.duration.ToString());
				break;
			case GameConst.BuffTag.kBuffCostUp:
			case GameConst.BuffTag.kBuffCostDown:
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(buffInfo.CostModify).ToString(), buffInfo.duration.ToString());
				break;
			case GameConst.BuffTag.kBuffRecover:
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(buffInfo.Heal).ToString(), buffInfo.duration.ToString());
				break;
		    case GameConst.BuffTag.kBuffMaxHpUp:
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(buffInfo.MaxHpIncrease).ToString(), buffInfo.duration.ToString());
				break;
		    case GameConst.BuffTag.kBuffHealDown:
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(buffInfo.HealDecrease).ToString(), buffInfo.duration.ToString());
				break;
		    case GameConst.BuffTag.kBuffHealUp:
				TextBuffDes.text = string.Format(config.BuffDes, Mathf.Abs(buffInfo.HealIncrease).ToString(), buffInfo.duration.ToString());
				break;
			default:
				TextBuffDes.text = string.Empty;
				break;
		}
	}
    public void SetLineImageState(bool show)
    {
        LineImageGO.SetActive(show); 
    }
}
