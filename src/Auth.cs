using SignIn;

/// <summary>
/// The player's account over the sign-in service: login is possible while nobody is signed in and
/// a provider is offered.
/// </summary>
public static class Auth
{
    public static bool CanLogin()
    {
        return CanLoginWithFacebook() || CanLoginWithGoogle();
    }

    public static bool CanLoginWithFacebook()
    {
        return !IsAuthorized() && SignInService.facebookOffered;
    }

    public static bool CanLoginWithGoogle()
    {
        return !IsAuthorized() && SignInService.googleOffered;
    }

    public static bool IsAuthorized()
    {
        return SignInService.playerId != null;
    }

    /// <summary>
    /// The signed-in player's id, empty before sign-in.
    /// </summary>
    public static string GetClientUid()
    {
        return SignInService.playerId ?? string.Empty;
    }
}
