/*
 * Shows the login popup or, when login cannot be offered, runs the caller's action straight away.
 * Unless forced, it stops when Auth reports that login is impossible. It also stops when only
 * Google login is available but the popup's LoginButtons lacks a Google button. A forced show
 * skips these checks and attaches no callback.
 */
using System;
using UnityEngine;

public class LoginPopup : IngamePopup
{
    public LoginButtons loginButtons;

    public static bool PopupExists()
    {
        return PrefabLibrary.PopupExists(typeof(LoginPopup));
    }

    protected internal override bool AutofocusSetFromCode()
    {
        return true;
    }

    public static void ShowPopup(Action loginAction = null, bool forced = false)
    {
        if (!forced)
        {
            if (!Auth.CanLogin())
            {
                Debug.LogWarning("Cant show login popup - cannot login");
                if (loginAction != null)
                {
                    loginAction();
                }
                return;
            }
        }

        if (PopupExists())
        {
            if (!forced)
            {
                if (Auth.CanLogin())
                {
                    if (!Auth.CanLoginWithFacebook())
                    {
                        if (Auth.CanLoginWithGoogle())
                        {
                            // Facebook is unavailable but Google is available, so the popup is
                            // only usable if its LoginButtons has a Google button.
                            LoginPopup popup = (PrefabLibrary.GetPopup(typeof(LoginPopup), true) as LoginPopup);
                            if (popup.loginButtons == null || popup.loginButtons.googleLoginButton == null)
                            {
                                Debug.LogWarning("Cant show login popup - cannot login");
                                if (loginAction != null)
                                {
                                    loginAction();
                                }
                                return;
                            }
                        }
                    }
                }
            }
            
            LoginPopup login = PrefabLibrary.GetPreloadedPopup(typeof(LoginPopup)) as LoginPopup;
            // A forced show registers no login callback and sets no autofocus here.
            if (!forced)
            {
                login.SetOnLogin(loginAction);
            }
            login.StartAnimation();
        }
        else
        {
            Debug.LogError("No login popup found - closing!");
        }
    }

    private void SetOnLogin(Action loginAction)
    {
        loginButtons.SetAutoFocus(this);
        loginButtons.callback = delegate()
        {
            // Closes the popup and runs loginAction only when Auth.CanLogin() has become false;
            // while login is still possible the popup stays open.
            if (!Auth.CanLogin())
            {
                Close();
                if (loginAction != null)
                {
                    loginAction();
                }
            }
        };
    }
}
