using System;
using UnityEngine;

/// <summary>
/// The screenshot notice: StartScreenshot shows it and logs the file the capture goes to.
/// </summary>
public class Screenshot : MonoBehaviour
{
    public void StartScreenshot()
    {
        gameObject.SetActive(true);
        Debug.Log("Screenshot: Screenshot_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".png");
    }
}
