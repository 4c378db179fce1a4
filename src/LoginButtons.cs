using System;
using SignIn;
using UnityEngine;

/// <summary>
/// The login popup's provider buttons: a click signs in with that provider and then runs callback.
/// </summary>
public class LoginButtons : MonoBehaviour
{
    public GameObject facebookLoginButton;
    public GameObject googleLoginButton;
    public Action callback;

    private void Awake()
    {
        if (facebookLoginButton != null)
        {
            UIEventListener.Get(facebookLoginButton).onClick = go => Login(LoginProvider.Facebook);
        }
        if (googleLoginButton != null)
        {
            UIEventListener.Get(googleLoginButton).onClick = go => Login(LoginProvider.Google);
        }
    }

    /// <summary>
    /// The popup leaves its focus to the buttons (AutofocusSetFromCode): only the offered providers' buttons show.
    /// </summary>
    public void SetAutoFocus(IngamePopup popup)
    {
        NGUITools.SetActive(facebookLoginButton, Auth.CanLoginWithFacebook());
        NGUITools.SetActive(googleLoginButton, Auth.CanLoginWithGoogle());
    }

    private void Login(LoginProvider provider)
    {
        SignInService.Login(provider);
        if (callback != null)
        {
            callback();
        }
    }
}
