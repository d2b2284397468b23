using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Hides the on-screen controls, saves the rendered frame as image.png in persistentDataPath, waits
/// for the file to appear, then shows the controls again.
/// </summary>
public class CaptureScreenShot : MonoBehaviour
{
    [SerializeField]
    private GameObject lightSetting;
    [SerializeField]
    private GameObject backButton;
    [SerializeField]
    private GameObject clockwiseButton;
    [SerializeField]
    private GameObject setButton;
    [SerializeField]
    private GameObject counterClockwiseButton;
    [SerializeField]
    private GameObject ssButton;

    public void CaptureSS()
    {
        StartCoroutine(CaptureOneFrameLater());
    }

    private void SetActiveUI(bool isActive)
    {
        lightSetting.SetActive(isActive);
        backButton.SetActive(isActive);
        clockwiseButton.SetActive(isActive);
        setButton.SetActive(isActive);
        counterClockwiseButton.SetActive(isActive);
        ssButton.SetActive(isActive);
    }

    private IEnumerator CaptureOneFrameLater()
    {
        // Controls are hidden first so the rendered frame holds only the scene.
        SetActiveUI(false);

        // Wait until end of frame for capturing rendering
        yield return new WaitForEndOfFrame();

        string imgPath = Application.persistentDataPath + "/image.png";

        // Delete old one
        File.Delete(imgPath);
        ScreenCapture.CaptureScreenshot("image.png");

        // Wait until the file is saved
        while (true)
        {
            if (File.Exists(imgPath))
            {
                break;
            }
            yield return null;
        }

        SetActiveUI(true);
    }
}
