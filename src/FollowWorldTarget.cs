/*
 * Keeps this UI object over a world target by projecting the target through the main camera to
 * screen space and back through the GUI camera, and hides it in play mode while the target is
 * inactive.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FollowWorldTarget : MonoBehaviour {
	public Transform target;

	/// <summary>
	/// Runs in LateUpdate so target movement made during Update in the same frame is picked up.
	/// </summary>
	void LateUpdate()
	{
		if (target != null)
		{
			if (target.gameObject.activeInHierarchy)
			{
				if (hidden)
				{
					NGUITools.SetActiveSelf(gameObject, true);
					hidden = false;
				}
				transform.position = GuiBase.GuiCamera.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(target.position));
			}
			else if (Application.isPlaying)
			{
				if (!hidden)
				{
					hidden = true;
					NGUITools.SetActiveSelf(gameObject, false);
				}
			}
			else
			{
				Debug.LogError("Follow world target wants to disable himself in edit mode!", gameObject);
			}
		}
	}

	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
	}

	#region Integrity Check
	public string GetIntegrityCheckError()
	{
		if (UIUtils.IsGameObjectOnScene(gameObject) && target == null)
		{
			return "Target must be set on objects, that are on scene";
		}
		return null;
	}
	#endregion

	bool hidden;
}
