/*
 * Forwards every OnGUI call to the Reporter component on the same GameObject, which is looked up
 * once in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour {
    private Reporter reporter;

    private void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }

    private void OnGUI()
    {
        reporter.OnGUIDraw();
    }
}
