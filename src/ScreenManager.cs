using UnityEngine;

/// <summary>
/// Fits the GUI to the screen: GuiBase's resize factor and the main camera's height.
/// </summary>
public class ScreenManager
{
    public void ResizeScreen()
    {
        GuiBase.UpdateResizeKoef();
        GuiBase.mainCameraHeight = Camera.main.orthographicSize * 2f;
    }
}
