using UnityEngine;

/// <summary>
/// Flies straight for its range. On the solid collider of a live ship other than its shooter's it takes hit
/// points and ends; the player's shots count hits, sinks and score.
/// </summary>
public class CannonBallBehaviour : MonoBehaviour
{
    public delegate void UpdateScoreCoin();
    public static event UpdateScoreCoin OnScoreCoinUpdated;

    [SerializeField]
    float Speed = 12;
    [SerializeField]
    int HitScore = 10;
    [SerializeField]
    int SinkScore = 50;

    ShipMainController shooter;
    Vector3 direction;
    float distanceLeft;
    int damage;

    public void Launch(ShipMainController shooter, Vector3 direction, int damage, float range)
    {
        this.shooter = shooter;
        this.direction = direction;
        this.damage = damage;
        distanceLeft = range;
        transform.position = shooter.transform.position;
    }

    void Update()
    {
        transform.position += direction * Speed * Time.deltaTime;
        distanceLeft -= Speed * Time.deltaTime;
        if (distanceLeft <= 0)
            gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        ShipMainController ship = other.GetComponent<ShipMainController>();
        if (other.isTrigger || ship == null || ship == shooter || !ship.CurrentState.Equals(ShipMainController.State.Live))
            return;

        gameObject.SetActive(false);
        AbstractAIController ai = ship as AbstractAIController;
        if (ai != null)
            ai.HitTag(shooter.tag);
        ship.TakeDamage(damage);

        if (!shooter.CompareTag("Player"))
            return;

        SessionScoreCoin.sessionInst.AddHit(1);
        SessionScoreCoin.sessionInst.AddScore(HitScore);
        if (!ship.CurrentState.Equals(ShipMainController.State.Live))
        {
            SessionScoreCoin.sessionInst.AddSunk(1);
            SessionScoreCoin.sessionInst.AddScore(SinkScore);
        }
        if (OnScoreCoinUpdated != null)
            OnScoreCoinUpdated();
    }
}
