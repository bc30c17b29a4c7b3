/*
 * An awakening marker on the panel's row. UpdateObj switches between its on and off images, and a
 * click is passed to the panel given in Init, which must run before any click.
 */
using UnityEngine;
using UnityEngine.UI;

public class PockmonAwakeSliderObj : BaseUI {

    public GameObject ImageOn;
    public GameObject ImageOff;

    public Button BtnSelf;

    [Header("当前点击点对应觉醒点数")]
    public int AwakeLv;

    private PockmonAwakePanel _panel;

    public void Init(PockmonAwakePanel panel) {
        _panel = panel;
    }

    protected override void InitEvent() {
        base.InitEvent();
        BtnSelf.onClick.AddListener(() => {
            _panel.OnSliderObjClick(this);
        });
    }

    protected override void RemoveEvent() {
        base.RemoveEvent();
    }

    public void UpdateObj(bool isOn) {
        ImageOn.SetActive(isOn);
        ImageOff.SetActive(!isOn);
    }
}
