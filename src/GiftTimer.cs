using UnityEngine;
using Landetro;
using System;

public class GiftTimer : MonoBehaviour
{
	private void CheckGiftTimer()
	{
		// Reuses the CountDown on this object or adds one, so repeated enables never stack several
		// timers.
		CountDown countDown = GetComponent<CountDown>() ?? gameObject.AddComponent<CountDown>();
		if (countDown != null)
		{
			float timeLeft = 0;
			if (timeLeft > 0)
			{
				// if there is remaining time, show time
				countDown.SetTimer(timeLeft, 0, hideSeconds);
				countDown.SetSyncAction(new Action(CheckGiftTimer));
				if (onTimerFinish != null)
				{
					countDown.action = onTimerFinish;
				}
				else
				{
					countDown.action = new Action(CheckGiftTimer);
				}
			}
			else
			{
				// if there is no remaining time, show 00:00 and wait until sync returns time
				GetComponent<UILabel>().text = "00:00";
				// Zero remaining time re-checks every 15 units of the timer's second field, so the
				// label polls until time arrives.
				countDown.SetTimer(0, 15, hideSeconds);
				countDown.action = new Action(CheckGiftTimer);
			}
			
		}
	}

	private void OnEnable()
	{
		CheckGiftTimer();
	}

	internal System.Action onTimerFinish;
	public bool hideSeconds;
}
