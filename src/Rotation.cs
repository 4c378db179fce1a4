/*
 * On Awake, starts an endless looping Z-axis spin lasting duration seconds per full turn.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	public bool ccw;
	public int duration=2;
	
	void Awake()
	{
		if(!ccw)
		{
			TweenRotation tween = TweenRotation.Begin(this.gameObject, duration, Quaternion.Euler(0,0,180));
			// The from and to values replace the target passed to Begin. The angle runs 180 to
			// -180, or -180 to 180 when ccw is set.
			tween.from = new Vector3(0, 0, 180);
			tween.to = new Vector3(0, 0, -180);
			tween.style = UITweener.Style.Loop;
		}
		else
		{
			TweenRotation tween = TweenRotation.Begin(this.gameObject, duration, Quaternion.Euler(0,0,180));
			tween.from = new Vector3(0, 0, -180);
			tween.to = new Vector3(0, 0, 180);
			tween.style = UITweener.Style.Loop;
		}
	}
}
