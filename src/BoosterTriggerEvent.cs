/*
 * When something enters the trigger, it gives that transform a random booster and plays a pickup
 * animation and sound at this spot.
 */
using UnityEngine;

public class BoosterTriggerEvent : TriggerCallback
{
    public override void Callback(Transform tr)
    {
        BoosterDispacher.Instance.TransformCollectsBoost(tr);
        ObjectFactory.Instance.RequestObjectFromPoolCode("PowerUpAnim").GetComponent<CoinAnimation>().PositionCoin(transform.position);
        // The sound plays at this spot's x and y but with z set to -10.
        SoundManager.Instance.CallSound(SoundsEnum.PickupPowerUp, new Vector3(transform.position.x, transform.position.y, -10));
    }
}
