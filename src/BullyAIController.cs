/*
 * AI ship with three states. It roams toward random points, attacks the first ship or player seen
 * in its trigger zone, and otherwise heads for boosters. After being hit by the player it stays in
 * Psycho and chases the player until that target disappears.
 */
using UnityEngine;

public class BullyAIController : AbstractAIController
{

    [SerializeField]
    AIState CurrentAIState;
    GameObject Target;

    protected override void AIMovementControl()
    {
        // Without a target, a new random point within 10 units is picked every frame.
        if (Target)
            randomChoosePos = (Vector2)Target.transform.position;
        else
            randomChoosePos = (Vector2)transform.position + Random.insideUnitCircle * 10;

        switch (CurrentAIState)
        {
            // Attack and Psycho both fire; Navigation only moves.
            case AIState.Attack:
            case AIState.Psycho:
                AttackTarget();
                break;
        }
    }

    protected override bool IsObjectTrackable(Collider2D other)
    {
        // Unlike the base rule, trigger colliders are also tracked here, which lets booster
        // pickups be seen.
        return TagToCompare.Contains(other.tag) &&
               !other.gameObject.Equals(gameObject);
    }

    public override void HitTag(string tag)
    {
        if ("Player".Equals(tag))
        {
            Target = GameObject.FindGameObjectWithTag("Player");
            CurrentAIState = AIState.Psycho;
        }
    }

    protected override void ChooseTarget()
    {
        // A lost target, such as a destroyed one, ends Psycho, because the state falls back to
        // Navigation.
        if (!Target)
            CurrentAIState = AIState.Navigation;

        if (AIState.Psycho.Equals(CurrentAIState))
            return;

        // Every other frame starts from scratch, so the chosen target is the first qualifying
        // entry in the list's current order.
        CurrentAIState = AIState.Navigation;
        Target = null;

        foreach (var insert in inserted)
        {
            if ((insert == null) || (!insert.activeInHierarchy))
                continue;

            bool isPlayerOrShip = insert.CompareTag("Ship") || insert.CompareTag("Player");
            if (isPlayerOrShip)
            {
                Target = insert;
                CurrentAIState = AIState.Attack;
                break;
            }
        }

        // Boosters are only chosen when no ship or player is near. The state stays Navigation, so
        // the ship moves to them without firing.
        if (!Target)
        {
            foreach (var insert in inserted)
            {
                if ((insert == null) || (!insert.activeInHierarchy))
                    continue;

                bool isBooster = insert.CompareTag("Booster");
                if (isBooster)
                {
                    Target = insert;
                    break;
                }
            }
        }
    }

    private enum AIState
    {
        Navigation,
        Attack,
        Psycho
    }
}
