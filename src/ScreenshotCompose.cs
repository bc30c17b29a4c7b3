/*
 * Takes two screen captures in a coroutine. The first shows in SubImg; the second is rendered only
 * through ComposeCam and saved as a quality-100 JPG in a per-player folder under
 * persistentDataPath. The bool passed to CaptureAndCompose decides whether the GameObject destroys
 * itself after the file is written.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;

public class ScreenshotCompose : ImplMonoBehaviour
{
    public Camera ComposeCam;
    public UnityEngine.UI.RawImage SubImg;

    private bool _autoDestroy = true;

    [ContextMenu("CaptureAndCompose")]
    public void CaptureAndCompose()
    {
        CaptureAndCompose(true);
    }

    public void CaptureAndCompose(bool autoDestroy)
    {
        _autoDestroy = autoDestroy;
        StartCoroutine(ComposeScreenshot());
    }

    IEnumerator ComposeScreenshot()
    {
        ComposeCam.enabled = false;
        var tex = Util.CaptureScreenshot();
        SubImg.texture = tex;

        // The two end-of-frame waits let a frame draw SubImg with the first capture before
        // ComposeCam is captured.
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        tex = Util.CaptureScreenshot(new List<Camera>()
        {
            ComposeCam,
        });

        var fileName = string.Format("screenshot-{0}.jpg", System.DateTime.Now.ToLocalTime().ToString("yyMMddHmmss"));
        var outputPath = string.Format("{0}/{1}/", Application.persistentDataPath, InfoManager.Instance.PlayerID);

        Util.CreateDir(outputPath);
        string fileFullPath = Path.Combine(outputPath, fileName);
        byte[] buffers = tex.EncodeToJPG(100);
        // FileMode.Create overwrites any file with the same name, so two captures in the same
        // second replace each other.
        using (var fileStream = new FileStream(fileFullPath, FileMode.Create))
        {
            fileStream.Write(buffers, 0, buffers.Length);
            fileStream.Flush();
        }

        if (_autoDestroy)
        {
            DestroySelf();
        }
    }

    public void DestroySelf()
    {
        Destroy(this.gameObject);
    }
}
