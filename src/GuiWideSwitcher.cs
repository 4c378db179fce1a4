/*
 * Keeps one of two layouts active by screen shape: wide screens get WideUI, others get TallUI,
 * chosen at Awake and, in the editor outside play mode, on every Update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GuiWideSwitcher : MonoBehaviour
{
    public GameObject WideUI;
    public GameObject TallUI;

    void Awake()
    {
        SwitchGameObjects();
    }

    void Update()
    {
        if (!Application.isPlaying && Application.isEditor) {
            SwitchGameObjects();
        }
    }

    private void SwitchGameObjects()
    {
        if (WideUI != null && TallUI != null) {
            if (ScreenSizeListener.IsWide()) {
                // Acts only when the wanted layout is inactive, so repeated calls change nothing
                // and log once per switch; both references must be set.
                if (!WideUI.activeSelf) {
                    NGUITools.SetActiveSelf(WideUI, true);
                    NGUITools.SetActiveSelf(TallUI, false);
                    Debug.Log("Switched to Horizontal GUI");
                }
            } else {             
               if (!TallUI.activeSelf) {
                    NGUITools.SetActiveSelf(WideUI, false);
                    NGUITools.SetActiveSelf(TallUI, true);
                    Debug.Log("Switched to Vertical GUI");
                }
            }
            
        }
    }
}
