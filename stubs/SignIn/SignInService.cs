// Plain stand-in for the sign-in service (not the real one): it offers Facebook and Google and signs in a local player when asked.
using UnityEngine;

namespace SignIn
{
    public enum LoginProvider
    {
        Facebook,
        Google
    }

    public static class SignInService
    {
        public const string LocalPlayerId = "local-player";

        public static bool facebookOffered = true;
        public static bool googleOffered = true;

        // The signed-in player's id; null until a login.
        public static string playerId { get; private set; }

        public static void Login(LoginProvider provider)
        {
            playerId = LocalPlayerId;
            Debug.Log("SignIn: " + provider + " login as " + playerId);
        }

        public static void Logout()
        {
            playerId = null;
        }
    }
}
