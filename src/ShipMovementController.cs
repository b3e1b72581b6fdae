using UnityEngine;

/// <summary>
/// Moves the ship along its up vector, speeding up by Acceleration to MaxSpeed, and turns it at
/// RotationSpeed degrees a second; RotationFriction slows the turn once steering stops.
/// </summary>
public class ShipMovementController : MonoBehaviour
{
    public float MaxSpeed = 3;
    public float Acceleration = 1;
    public float RotationSpeed = 90;
    public float RotationFriction = 360;

    float speed;
    float turnSpeed;

    /// <summary>
    /// True turns clockwise, false counter-clockwise.
    /// </summary>
    public void RotateToSide(bool clockwise)
    {
        turnSpeed = clockwise ? -RotationSpeed : RotationSpeed;
    }

    public void Move()
    {
        speed = Mathf.Min(MaxSpeed, speed + Acceleration * Time.deltaTime);
        transform.position += transform.up * speed * Time.deltaTime;
        transform.Rotate(Vector3.forward * turnSpeed * Time.deltaTime);
        turnSpeed = Mathf.MoveTowards(turnSpeed, 0, RotationFriction * Time.deltaTime);
    }
}
