/// <summary>
/// The four movement values that a MovementEffector saves and restores.
/// </summary>
public class MovementsValues
{
    public float MaxSpeed;
    public float Acceleration;
    public float RotationSpeed;
    public float RotationFriction;

    public MovementsValues(float maxSpeed, float acceleration, float rotationSpeed, float rotationFriction)
    {
        MaxSpeed = maxSpeed;
        Acceleration = acceleration;
        RotationSpeed = rotationSpeed;
        RotationFriction = rotationFriction;
    }
}
