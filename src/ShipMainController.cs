using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// A ship, with its movement, cannons and animation on the same object. As the player's ship (tagged
/// Player) it turns with Input "Horizontal" and fires with "Fire1".
/// </summary>
public class ShipMainController : MonoBehaviour
{
    public enum State
    {
        Live,
        Died
    }

    public State CurrentState = State.Live;

    [SerializeField]
    protected int HitPoints = 100;

    protected ShipMovementController MovementController;
    protected CannonManagerController CannonManagerController;
    protected ShipAnimationController AnimationController;

    void Awake()
    {
        MovementController = GetComponent<ShipMovementController>();
        CannonManagerController = GetComponent<CannonManagerController>();
        AnimationController = GetComponent<ShipAnimationController>();
    }

    protected void FrameUpdate()
    {
        MovementController.Move();
    }

    protected virtual void Update()
    {
        if (!CurrentState.Equals(State.Live))
            return;

        // Positive Horizontal turns right, which is clockwise.
        float horizontal = Input.GetAxis("Horizontal");
        if (horizontal != 0)
            MovementController.RotateToSide(horizontal > 0);

        if (Input.GetButton("Fire1"))
            CannonManagerController.Fire();

        FrameUpdate();
    }

    /// <summary>
    /// Takes hit points off a live ship, and destroys it at zero.
    /// </summary>
    public void TakeDamage(int damage)
    {
        if (!CurrentState.Equals(State.Live))
            return;

        HitPoints -= damage;
        if (HitPoints <= 0)
            DestroyShip();
    }

    /// <summary>
    /// The player's ship sinks; then the game is recorded and tracked, and the menu is loaded.
    /// </summary>
    public virtual void DestroyShip()
    {
        CurrentState = State.Died;
        AnimationController.Die(() =>
        {
            SessionScoreCoin session = SessionScoreCoin.sessionInst;
            Globals.sscManager.RecordGame(session.GetScore());

            Dictionary<string, string> ga_data = new Dictionary<string, string>();
            ga_data.Add(Globals.GA_SCORE, "" + session.GetScore());
            ga_data.Add(Globals.GA_SHIP_HIT, "" + session.GetHits());
            ga_data.Add(Globals.GA_SHIP_SUNK, "" + session.GetSunk());
            GA.TrackEvent(Globals.GAE_GAMEOVER, ga_data);

            SceneManager.LoadScene(0);
        });
    }
}
