// Stand-in for the early Firebase SDK's Analytics (plain analytics-service stand-in): logs and records what it is asked.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Firebase;

public static class Analytics
{
    public const string EventEcommercePurchase = "ecommerce_purchase";
    public const string UserPropertySignUpMethod = "sign_up_method";
    public const string ParameterCurrency = "currency";
    public const string ParameterValue = "value";

    public static List<string> loggedEvents = new List<string>();
    public static List<Parameter[]> loggedParameters = new List<Parameter[]>();
    public static string userId;
    public static bool initialized;

    public class Parameter
    {
        public string Name { get; private set; }
        public object Value { get; private set; }

        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public Parameter(string parameterName, long parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public Parameter(string parameterName, double parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }

        public override string ToString()
        {
            return Name + "=" + System.Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    public static void Initialize(App app)
    {
        initialized = true;
        Debug.Log("Firebase: analytics initialized");
    }

    public static void SetAnalyticsCollectionEnabled(bool enabled)
    {
        Debug.Log("Firebase: analytics collection " + (enabled ? "enabled" : "disabled"));
    }

    public static void SetUserProperty(string name, string property)
    {
        Debug.Log("Firebase: user property " + name + "=" + property);
    }

    public static void SetUserId(string id)
    {
        userId = id;
        Debug.Log("Firebase: user id " + id);
    }

    /// <summary>
    /// This stub only records and logs the event, while Firebase's LogEvent sends it to the
    /// Analytics service. Events are recorded even after SetAnalyticsCollectionEnabled(false),
    /// which here only logs.
    /// </summary>
    public static void LogEvent(string name, Parameter[] parameters)
    {
        loggedEvents.Add(name);
        loggedParameters.Add(parameters);
        string list = parameters == null ? "" : string.Join(", ", parameters.Select(p => p == null ? "null" : p.ToString()));
        Debug.Log("Firebase: event " + name + " (" + list + ")");
    }

    public static void Terminate()
    {
        initialized = false;
        Debug.Log("Firebase: analytics terminated");
    }
}
