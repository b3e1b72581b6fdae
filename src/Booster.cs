/*
 * Base for pickups. Subclasses apply their effect in Boost. For the player's transform,
 * SendBoosterEvent broadcasts the booster code and duration, then raises a UI message event.
 */
using UnityEngine;

public abstract class Booster : MonoBehaviour
{
    public delegate void Boosted(string boosterCode, float timeOfBooster);
    public static event Boosted OnTransformBoosted;

    [SerializeField]
    protected string PlayerTag;

    public delegate void SendMessage(string boosterMessage);
    public static event SendMessage OnMessageSent;

    public abstract void Boost(Transform tr);

    public void SendBoosterEvent(BoosterEffector effector, Transform tr)
    {
        // Other ships can collect boosters too, but only the player's pickups reach the UI.
        if (tr.CompareTag(PlayerTag))
        {
            if (OnTransformBoosted != null)
                OnTransformBoosted(effector.GetBoosterCode(), effector.BoostTimeEffect);

            SetUIMessage(effector.GetBoosterMessage());
        }
    }

    public void SetUIMessage(string message)
    {
        if (OnMessageSent != null)
            OnMessageSent(message);
    }
}
