/*
 * On Start, unless AutoSwitch is off, passes BGMItem and the Fade flag to AudioManager.SwitchBGM,
 * optionally deferred by StartDelay.
 */
using UnityEngine;

public class DYBGMSwitcher : ImplMonoBehaviour
{
    public DYAudioItem BGMItem;
    public float StartDelay=0;//延时播控

    public bool Fade = true;
    /// <summary>
    /// 自动开始检测切换声音
    /// </summary>
    public bool AutoSwitch = true;

    protected override void Start()
    {
        base.Start();

        if (AutoSwitch)
        {
            // A zero or negative delay switches immediately inside Start.
            if (StartDelay > 0)
                Loom.QueueOnMainThreadWithDely(SwitchBGM, StartDelay);
            else
                SwitchBGM();
        }
    }
    
    public void SwitchBGM()
    {
        Debug.LogWarning("Switch BGM " + this.BGMItem.name);
        AudioManager.Instance.SwitchBGM(BGMItem, Fade);
    }

}
