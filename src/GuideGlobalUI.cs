/*
 * Records a guide tag as finished in the guide manager. It then destroys each global panel whose
 * GuideElement tag the manager already reports as finished.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GuideGlobalUI : BaseUI
{
    public RawImage GuiRawImage;
    /// <summary>
    /// 全局主界面, 指引打开时导致的入口等, 动作引导问题
    /// </summary>
    public GameObject[] GuideGlobalPanelArray;

    public void SetGuideTagFinished(string guideTag) {
        // An empty tag is logged and ignored, with no manager call and no panel check.
        if(string.IsNullOrEmpty(guideTag)) {
            DYLogger.LogError("SetGuideTagFinished fail! guideTag cannot be null");
            return;
        }
        GuideManager.Instance.SetGuideTagFinished(guideTag);

        CheckGuideGlobalPanel();
    }

    protected void CheckGuideGlobalPanel() {
        if (GuideGlobalPanelArray != null && GuideGlobalPanelArray.Length > 0) {
            GuideElement guideElement;
            for (int i = 0, count = GuideGlobalPanelArray.Length; i < count; ++i) {
                if (null == GuideGlobalPanelArray[i]) {
                    continue;
                }

                guideElement = GuideGlobalPanelArray[i].GetComponent<GuideElement>();
                if (string.IsNullOrEmpty(guideElement.GuideTag)) {
                    continue;
                }

                if (GuideManager.Instance.GetGuideTagFinished(guideElement.GuideTag)) {
                    // Destroy takes effect at the end of the frame; after that, Unity's null
                    // comparison at the top of the loop skips the destroyed entry.
                    UnityEngine.Object.Destroy(guideElement.gameObject);
                    continue;
                }
            }
        }
    }
    
}
