using System;
using System.Collections.Generic;
using UnityEngine;

public static class Auth
{
    public static bool CanLogin() { return default; }
    public static bool CanLoginWithFacebook() { return default; }
    public static bool CanLoginWithGoogle() { return default; }
    public static bool IsAuthorized() { return default; }
    public static string GetClientUid() { return default; }
}
