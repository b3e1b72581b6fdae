using UnityEngine;

/// <summary>
/// The ship's animations as scale tweens: a short pulse when it attacks, shrinking away when it dies.
/// </summary>
public class ShipAnimationController : MonoBehaviour
{
    [SerializeField]
    float DieTime = 1f;

    public void Attack()
    {
        LeanTween.scale(gameObject, Vector3.one * 1.1f, 0.1f).setOnComplete(() =>
            LeanTween.scale(gameObject, Vector3.one, 0.1f));
    }

    /// <summary>
    /// The callback runs when the death animation ends.
    /// </summary>
    public void Die(System.Action callback)
    {
        LeanTween.scale(gameObject, Vector3.zero, DieTime).setOnComplete(callback);
    }
}
