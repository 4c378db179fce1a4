using System;
using System.Collections.Generic;
using UnityEngine;

public class LoginButtons : MonoBehaviour
{
    public GameObject googleLoginButton;
    public Action callback;
    public void SetAutoFocus(IngamePopup popup) { }
}
