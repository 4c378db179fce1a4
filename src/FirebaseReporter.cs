/*
 * Sends game statistics to Firebase Analytics. Init builds the Firebase app from config, but
 * analytics starts only when SetUserId gets a non-empty id. That call runs InitAnalytics, which
 * uses the app created by Init, sets the user properties and replays the updates buffered so far.
 * Until then, Write holds up to 25 updates and drops later ones with an error. Each stat is turned
 * into an event from its JSON serialization: the first pair names the event and the rest become
 * parameters. Shutdown ends analytics, after which Write buffers again.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class FirebaseReporter : AbstractStatisticReporter {

    private Firebase.App firebaseApp;
    private string userId;
    private bool initCalled = false;
    private List<GameUpdate> requests = new List<GameUpdate>();
    /// <summary>
    /// Caps the pre-initialization buffer; for example, the 26th update that arrives before a user
    /// id is set gets dropped.
    /// </summary>
    private int maxCount = 25;

    public FirebaseReporter() { }

    public override void Write(GameUpdate gameUpdate) {
        if (initCalled) {
            foreach (GameStat stat in gameUpdate.stats) {
                if (stat is PurchaseEventStat) {
                    logEvent(stat, Firebase.Analytics.EventEcommercePurchase);
                } else {
                    logEvent(stat);
                }
            }
        } else {
            // Buffered updates are stored whole and re-sent through Write once analytics starts.
            if (requests.Count < maxCount) {
                requests.Add(gameUpdate);
            } else {
                UnityEngine.Debug.LogError("No UserId was provided during Analytics initialization, events dropped");
            }
        }
    }
    public override void Init() {
        var options = new Firebase.AppOptions {
            APIKey = The.config.firebaseAPIKey,
            DatabaseURL = The.config.firebaseDatabaseURL,
            AppID = The.config.googleAppId,
            MessageSenderID = The.config.gcmSenderId,
        }; 
        firebaseApp = Firebase.App.Create (options);
    }

    private void InitAnalytics() {
        Firebase.Analytics.Initialize(firebaseApp);
        Firebase.Analytics.SetAnalyticsCollectionEnabled(true);
        Firebase.Analytics.SetUserProperty( Firebase.Analytics.UserPropertySignUpMethod, "Google");
        Firebase.Analytics.SetUserId(userId);

        // The flag must be set before the replay, so that Write logs each buffered update instead
        // of adding it back to the list being iterated.
        initCalled = true;
        foreach (GameUpdate gu in requests) {
            this.Write(gu);
        }
        // Clearing the list after the replay keeps those updates from being sent a second time.
        requests.Clear();
    }

    public override void Shutdown() {
        if (initCalled) {
            Firebase.Analytics.Terminate();
            // Resetting the flag sends later Write calls back into the buffer until SetUserId is
            // called again.
            initCalled = false;
        }
    }

    public override void SetUserId(string userIdParam) {
        if (!string.IsNullOrEmpty(userIdParam)) {
            userId = userIdParam;
            InitAnalytics();
        } else {
            UnityEngine.Debug.LogError("UserId provided during Analytics initialization is invalid");
        }
    }

    private void logEvent(GameStat stat, string eventType = null) {
        try {
            KeyValuePair<string, Boomlagoon.JSON.JSONValue>[] pairs = stat.SerializeJson().ToArray();  
            // Purchase stats get Firebase's standard purchase event name; every other stat uses
            // the first serialized value as its name.
            string evName = eventType != null ? eventType : pairs[0].Value.Str;

            // The array is one shorter because the first pair is used as the event name; for
            // example, 4 pairs give 3 parameters.
            Firebase.Analytics.Parameter[] param = new Firebase.Analytics.Parameter[pairs.Length - 1];
            for (int i = 1; i < pairs.Length; i++) {
                string name = pairs[i].Key;
                // The currency and price fields are renamed to Firebase's standard currency and
                // value parameter names, and all other keys pass through unchanged.
                if (name.Equals("isoCurrencySymbol")) {
                    param[i - 1] = getParam(pairs[i].Value, Firebase.Analytics.ParameterCurrency);
                } else if (name.Equals("priceInLocalCurrency")) {
                    param[i - 1] = getParam(pairs[i].Value, Firebase.Analytics.ParameterValue);
                } else {
                    param[i - 1] = getParam(pairs[i].Value, name);
                }
            }
            Firebase.Analytics.LogEvent(evName, param);
        } catch (Exception e) {
            UnityEngine.Debug.LogException(e);
        }
    }

    /// <summary>
    /// Picks a Parameter overload by JSON type: strings are passed as they are, objects, arrays and
    /// booleans as their text form, numbers through Number, and long or ulong through Long. Any
    /// other type yields null.
    /// </summary>
    private Firebase.Analytics.Parameter getParam(Boomlagoon.JSON.JSONValue paramValue, string paramName) {
        switch (paramValue.Type) {
            case Boomlagoon.JSON.JSONValueType.String:
                return new Firebase.Analytics.Parameter(paramName, paramValue.Str);
            case Boomlagoon.JSON.JSONValueType.Object:
            case Boomlagoon.JSON.JSONValueType.Array:
            case Boomlagoon.JSON.JSONValueType.Boolean:
                return new Firebase.Analytics.Parameter(paramName, paramValue.ToString());
            case Boomlagoon.JSON.JSONValueType.Number:
                return new Firebase.Analytics.Parameter(paramName, paramValue.Number);
            case Boomlagoon.JSON.JSONValueType.Ulong:
            case Boomlagoon.JSON.JSONValueType.Long:
                return new Firebase.Analytics.Parameter(paramName, paramValue.Long);
            default:
                return null;  
        }
    }
}
