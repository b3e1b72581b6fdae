/*
 * Tracks active booster effects on one ship. A new code starts its effect, while a repeated code
 * only restarts the existing timer. LateUpdate ticks each effect and reverts and removes it once
 * its time runs out.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoosterChecker : MonoBehaviour
{
    public GameObject PowerUpParticle;

    [SerializeField]
    List<BoosterEffector> AppliedBoosters = new List<BoosterEffector>();

    public bool AddBooster(BoosterEffector effector)
    {
        int indexFound = GetIndexOfType(effector);
        if (indexFound != -1)
        {
            AppliedBoosters[indexFound].RestartBoosterEffect();
        }
        else
        {
            effector.TriggerEffector();
            AppliedBoosters.Add(effector);
        }

        PowerUpParticle.SetActive(true);
        // True only when the effector was newly added. On a duplicate, the passed effector is
        // never triggered and is dropped.
        return indexFound == -1;
    }

    int GetIndexOfType(BoosterEffector effector)
    {
        for (int i = 0; i < AppliedBoosters.Count; i++)
        {
            // Boosters match by code string, not by instance, which is why a second pickup of the
            // same kind refreshes the first.
            if (AppliedBoosters[i].GetBoosterCode().Equals(effector.GetBoosterCode()))
                return i;
        }
        return -1;
    }

    void LateUpdate()
    {
        BoosterFrameCheck();
    }

    private void BoosterFrameCheck()
    {
        for (int i = 0; i < AppliedBoosters.Count; i++)
        {
            AppliedBoosters[i].BoostFrameEffect();
            if (AppliedBoosters[i].HasBoostExpired())
            {
                AppliedBoosters[i].RevertBoostState();
                AppliedBoosters[i] = null;
                AppliedBoosters.Remove(AppliedBoosters[i]);
                // Steps back so the element that shifted into this slot is not skipped.
                i--;
            }
        }
    }
}
