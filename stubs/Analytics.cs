// Stand-in for the analytics service's SDK (GA, GAConfig): it prints each call with its data instead of sending it.
using System;
using System.Collections.Generic;
using System.Linq;

public class GAConfig
{
    internal string applicationId, userId, idfa, applicationVersion;
    public void SetApplicationId(string id) => applicationId = id;
    public void SetUserId(string id) => userId = id;
    public void SetIDFA(string id) => idfa = id;
    public void SetApplicationVersion(string version) => applicationVersion = version;
}

public static class GA
{
    public static void Init(GAConfig c)
    {
        Console.WriteLine("[GA] init app=" + c.applicationId + " user=" + c.userId + " idfa=" + c.idfa + " version=" + c.applicationVersion);
    }

    public static void TrackEvent(string eventName, IDictionary<string, string> data)
    {
        Console.WriteLine("[GA] " + eventName + " " + string.Join(" ", data.Select(p => p.Key + "=" + p.Value)));
    }
}
