using System.Collections.Generic;

public enum GameEvent
{
    UPDATE_SCORE,
    UPDATE_COIN,
    NO_CONNECTIVITY
}

/// <summary>
/// Static publish and subscribe by GameEvent. Handlers run in subscription order; the payload may be null.
/// </summary>
public static class SimpleBus
{
    static readonly Dictionary<GameEvent, List<System.Action<IDictionary<string, object>>>> subscribers =
        new Dictionary<GameEvent, List<System.Action<IDictionary<string, object>>>>();

    public static void SubscribeGameEvent(GameEvent gameEvent, System.Action<IDictionary<string, object>> handler)
    {
        if (!subscribers.ContainsKey(gameEvent))
            subscribers[gameEvent] = new List<System.Action<IDictionary<string, object>>>();
        subscribers[gameEvent].Add(handler);
    }

    public static void PublishGameEvent(GameEvent gameEvent, IDictionary<string, object> data)
    {
        if (!subscribers.ContainsKey(gameEvent))
            return;
        foreach (var handler in subscribers[gameEvent].ToArray())
            handler(data);
    }
}
