/*
 * Counts frames and, whenever more than fpsMeasuringDelta seconds of real time have passed since
 * the last reading, turns the count into a whole-number frame rate shown on a UI text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSDisplayScript : ImplMonoBehaviour {

    public Text fpsLable;

    float lastUpdateTime;
    int m_FrameCount;
    float m_FPS;
    public float fpsMeasuringDelta = 2.0f;

    protected override void Start()
    {
        base.Start();
        GameObject.Destroy(gameObject);
    }


    void Update()
    {
        m_FrameCount = m_FrameCount + 1;

        if (Time.realtimeSinceStartup - lastUpdateTime > fpsMeasuringDelta)
        {
            // Averages over the actual elapsed time, not fpsMeasuringDelta; for example 121 frames
            // over 2.05 s gives 59.02, floored to 59.
            m_FPS = Mathf.Floor(m_FrameCount / (Time.realtimeSinceStartup - lastUpdateTime));

            lastUpdateTime = Time.realtimeSinceStartup;

            // Resetting together with lastUpdateTime starts the next measuring window.
            m_FrameCount = 0;

            fpsLable.text = m_FPS + " fps";
        }
    }
}
