using UnityEngine;

/// <summary>
/// Timed booster effect. BoostFrameEffect counts timeCounter down each frame, and the effect counts
/// as expired once it drops below zero.
/// </summary>
public abstract class BoosterEffector
{
    public float BoostTimeEffect = 30;
    /// <summary>
    /// Starts at 0 unless a subclass sets it, so without that an effect expires after its first
    /// tick.
    /// </summary>
    protected float timeCounter;

    public abstract string GetBoosterCode();
    public abstract string GetBoosterMessage();
    public abstract void RevertBoostState();
    public abstract void TriggerEffector();

    public virtual bool HasBoostExpired()
    {
        return timeCounter < 0;
    }

    public virtual void BoostFrameEffect()
    {
        timeCounter -= Time.deltaTime;
    }

    public virtual void RestartBoosterEffect()
    {
        // Puts the full duration back, e.g. back to 30 seconds whatever time was left.
        timeCounter = BoostTimeEffect;
    }
}
