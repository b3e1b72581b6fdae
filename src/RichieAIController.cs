/*
 * AI ship that collects loot. It heads for the first coin or booster in its trigger zone, or else
 * roams at random, and it tries to fire every frame.
 */
using UnityEngine;

public class RichieAIController : AbstractAIController
{
    GameObject Target;

    protected override void AIMovementControl()
    {
        if (Target)
            randomChoosePos = (Vector2)Target.transform.position;
        else
            randomChoosePos = (Vector2)transform.position + Random.insideUnitCircle * 10;

        // Fires whenever a damagable object is in the firing arc, whatever the current target is.
        AttackTarget();
    }

    protected override bool IsObjectTrackable(Collider2D other)
    {
        // Trigger colliders count too, which lets coins and boosters be seen.
        return TagToCompare.Contains(other.tag) &&
               !other.gameObject.Equals(gameObject);
    }

    protected override void ChooseTarget()
    {
        Target = null;
        foreach (var insert in inserted)
        {
            if ((insert == null) || (!insert.activeInHierarchy))
                continue;

            bool isCoinOrBooster = insert.CompareTag("Coin") || insert.CompareTag("Booster");
            if (isCoinOrBooster)
            {
                Target = insert;
                break;
            }
        }
    }
}
