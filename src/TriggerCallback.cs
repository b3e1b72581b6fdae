using UnityEngine;

/// <summary>
/// A pickup. When a ship's solid collider enters its trigger, Callback runs for that ship and the pickup
/// leaves play.
/// </summary>
public abstract class TriggerCallback : MonoBehaviour
{
    public abstract void Callback(Transform tr);

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.isTrigger || other.GetComponent<ShipMainController>() == null)
            return;

        Callback(other.transform);
        gameObject.SetActive(false);
    }
}
