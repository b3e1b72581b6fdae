/*
 * Spins the object around its z axis at RotSpeed degrees per second.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    [SerializeField]
    float RotSpeed;

    void LateUpdate()
    {
        transform.Rotate(Vector3.forward * Time.deltaTime * RotSpeed);
    }
}
