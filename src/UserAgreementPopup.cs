/*
 * Asks the player to accept two sets of terms before going on. The popup appears only when its
 * config flag is set, acceptance is not yet stored, and the prefab exists. Both toggles must be
 * checked to enable the done button. Confirming runs the agree callback, stores acceptance in
 * prefs, and closes. The second read-more link opens one of two privacy pages, chosen by a config
 * flag.
 */
using UnityEngine;
using System;

public class UserAgreementPopup : IngamePopup {
	public UIButton doneButton;
	public UIButton readMore1Button;
	public UIButton readMore2Button;
	public UIToggle toggle1;
	public UIToggle toggle2;

	public static bool PopupExists()
	{
		if(!The.config.HasFlag(Flag.HasUserAgreementPopup))
			return false;

		// A stored 1 means the terms were accepted earlier, so the popup is skipped.
		if(Prefs.GetInt(PrefsKind.userAgreementAccepted, 0) == 1)
			return false;

		return PrefabLibrary.PopupExists(typeof(UserAgreementPopup));
	}
	
	Action onAgreeAction;

	public static void ShowPopup(Action onAgreeAction=null)
	{
		if(PopupExists())
		{
			UserAgreementPopup popup = PrefabLibrary.GetPreloadedPopup(typeof(UserAgreementPopup)) as UserAgreementPopup;
			popup.Init(onAgreeAction);
			popup.StartAnimation();
		}
		else
		{
			// This branch also covers the flag being off, so acceptance is saved and the callback
			// runs without asking.
			Accepted(onAgreeAction);
            }
	}
	
	void Init(Action newOnAgreeAction)
	{
		EventDelegate.Set(toggle1.onChange, Toggle);
		EventDelegate.Set(toggle2.onChange, Toggle);
		
		onAgreeAction = newOnAgreeAction;
		
		EventDelegate.Set(doneButton.onClick, Check);
        EventDelegate.Set(readMore1Button.onClick, OpenLink1);
		EventDelegate.Set(readMore2Button.onClick, OpenLink2);
	}

    void OpenLink1()
    {
        Utils.OpenURL("http://static.publisher.example/game/terms.php");
    }
    
	void OpenLink2()
	{
		if(The.config.HasFlag(Flag.AvocadoSupport))
			Utils.OpenURL("http://static.publisher.example/game/privacy.php");
		else
			Utils.OpenURL("http://www.studio.example/about-us/privacy-policy/");
	}
	
	void Toggle()
	{
		if(toggle1.value && toggle2.value)
		{
			UIUtils.SetEnabled(doneButton, true);
		}
		else
		{
			UIUtils.SetEnabled(doneButton, false);
		}
	}
	
	void Check()
	{
		if(toggle1.value && toggle2.value)
		{
			Accepted(onAgreeAction);
			Close();
		}
		else
		{
			UIUtils.SetEnabled(doneButton, false);
			SmallItemPopup.ShowPopup(Icons.Warning, "You have to accept rules first!");
		}
	}
	
	static void Accepted(Action onAgreeAction)
	{
		if(onAgreeAction != null)
			onAgreeAction();
		
		Prefs.SetInt(PrefsKind.userAgreementAccepted, 1);
		Prefs.Save();
	}
}
