/*
 * Speed booster. Triggering saves the ship's four movement values, then raises MaxSpeed and
 * RotationSpeed by 30%. Reverting restores all four saved values, so any changes made to them
 * during the boost are overwritten.
 */
using UnityEngine;

public class MovementEffector : BoosterEffector
{
    MovementsValues movementMemento;
    ShipMovementController movementController;

    public MovementEffector(ShipMovementController movementController)
    {
        // Setting the full duration here keeps a new effect from expiring on its first tick.
        timeCounter = BoostTimeEffect;
        this.movementController = movementController;
    }

    public override string GetBoosterCode()
    {
        return "SpeedBooster";
    }

    public override string GetBoosterMessage()
    {
        return "Speed Increased";
    }

    public override void RevertBoostState()
    {
        movementController.MaxSpeed = movementMemento.MaxSpeed;
        movementController.Acceleration = movementMemento.Acceleration;
        movementController.RotationSpeed = movementMemento.RotationSpeed;
        movementController.RotationFriction = movementMemento.RotationFriction;
    }

    public override void RestartBoosterEffect()
    {
        base.RestartBoosterEffect();
    }

    public override void TriggerEffector()
    {
        // The snapshot must be taken before multiplying; otherwise revert would restore the
        // boosted values.
        movementMemento = new MovementsValues(
            movementController.MaxSpeed,
            movementController.Acceleration,
            movementController.RotationSpeed,
            movementController.RotationFriction);

        // For example, a MaxSpeed of 10 becomes 13, while Acceleration and RotationFriction stay
        // as they are.
        movementController.MaxSpeed *= 1.3f;
        movementController.RotationSpeed *= 1.3f;
    }
}
