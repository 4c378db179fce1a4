// Stand-in for the early Firebase SDK's App (plain analytics-service stand-in): keeps the options it was created with.
using UnityEngine;

namespace Firebase;

public sealed class App
{
    public AppOptions Options { get; private set; }

    public static App Create(AppOptions options)
    {
        Debug.Log("Firebase: app created" + (options != null ? " for " + options.AppID : ""));
        return new App { Options = options };
    }
}
