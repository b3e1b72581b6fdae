using UnityEngine;

/// <summary>
/// Speeds up the collecting ship with a MovementEffector that its BoosterChecker keeps.
/// </summary>
public class SpeedBooster : Booster
{
    public override void Boost(Transform tr)
    {
        MovementEffector effector = new MovementEffector(tr.GetComponent<ShipMovementController>());
        tr.GetComponent<BoosterChecker>().AddBooster(effector);
        SendBoosterEvent(effector, tr);
    }
}
