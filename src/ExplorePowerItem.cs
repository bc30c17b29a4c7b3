/*
 * One power slot in the UI. SetPowerItem plays the light effect at once and turns on the checked
 * marker after the given delay. The buff and light effects come from ExploreEffectController and
 * are kept so that the Hide methods can deactivate them; a Hide call before the matching Show does
 * nothing.
 */
using SprotoType;
using static SprotoType.c2s;
using UnityEngine;
using UnityEngine.UI;

public class ExplorePowerItem : BaseUI
{
    public AdventurePowerRewardInfo buffInfo;

    public Image PowerIcon;
    public Text PowerDesc;

    public GameObject PowerCheckedGO;

    bool ischecked;

    public bool IsChecked
    {
        get
        {
            return ischecked;
        }
        // Stores the flag and shows or hides PowerCheckedGO to match.
        set
        {
            ischecked = value;
            PowerCheckedGO.SetActive(value);
        }
    }

    ExploreEffectElement powerBuffEffect;

    ExploreEffectElement powerLightEffect;

    public void SetPowerItem(float delay)
    {
        ShowLightEffect();

        Loom.QueueOnMainThreadWithDely(() =>
        {
            IsChecked = true;
        }, delay);
    }

    public void ShowLightEffect()
    {
        // Each call replaces the stored reference, so HideLightEffect hides only the latest light
        // effect.
        powerLightEffect = USingleton<ExploreEffectController>.Instance.ShowUIEffect(ExploreEffectName.kDianLiang, this.transform.position, null);
    }

    public void ShowBuffEffect()
    {
        // Same as the light effect: only the most recent buff effect can be hidden.
        powerBuffEffect = USingleton<ExploreEffectController>.Instance.ShowUIEffect(ExploreEffectName.kBuffActive, this.transform.position, null);
    }

    public void HideBuffEffect()
    {
        if (powerBuffEffect != null)
        {
            powerBuffEffect.gameObject.SetActive(false);
        }
    }

    public void HideLightEffect()
    {
        if (powerLightEffect != null)
        {
            powerLightEffect.gameObject.SetActive(false);
        }
    }
}
