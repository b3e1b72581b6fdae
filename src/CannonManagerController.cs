using UnityEngine;

/// <summary>
/// Fires a cannon ball to the ship's left side, where IsAnyoneAtRightAngle aims, once reloaded.
/// </summary>
public class CannonManagerController : MonoBehaviour
{
    [SerializeField]
    float ReloadTime = 1.5f;
    [SerializeField]
    int Damage = 25;
    [SerializeField]
    float Range = 8;

    float reloadLeft;

    public bool IsCurrentBulletReadyToFire()
    {
        return reloadLeft <= 0;
    }

    /// <summary>
    /// Does nothing while reloading.
    /// </summary>
    public void Fire()
    {
        if (!IsCurrentBulletReadyToFire())
            return;

        reloadLeft = ReloadTime;
        ObjectFactory.Instance.RequestObjectFromPoolCode("CannonBall").GetComponent<CannonBallBehaviour>()
            .Launch(GetComponent<ShipMainController>(), -transform.right, Damage, Range);
    }

    void Update()
    {
        reloadLeft -= Time.deltaTime;
    }
}
