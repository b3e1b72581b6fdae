/*
 * Scene singleton that picks a random booster from the configured array and applies it to a
 * collecting transform.
 */
using UnityEngine;

public class BoosterDispacher : MonoBehaviour
{
    [SerializeField]
    Booster[] Boosters;

    static BoosterDispacher instance;

    public static BoosterDispacher Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        // The last instance to wake becomes Instance.
        instance = this;
    }

    public Booster GetRandomBooster()
    {
        // The integer Random.Range excludes its upper bound, so every index can be chosen; the
        // array needs at least one entry.
        return Boosters[Random.Range(0, Boosters.Length)];
    }

    public void TransformCollectsBoost(Transform tr, Booster booster)
    {
        booster.Boost(tr);
    }

    public void TransformCollectsBoost(Transform tr)
    {
        GetRandomBooster().Boost(tr);
    }
}
