using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts the battle: resets the session score, places the player's ship of Globals.PlayerShipType at the
/// centre and the AI ships around it, and puts a new AI ship in play for each one destroyed.
/// </summary>
public class CreateShips : MonoBehaviour
{
    public delegate void UpdateScoreCoin();
    public static event UpdateScoreCoin OnScoreCoinUpdated;

    [SerializeField]
    GameObject[] PlayerShips;
    [SerializeField]
    GameObject[] AIShips;
    [SerializeField]
    int AICount = 4;
    [SerializeField]
    float AITriggerRadius = 6;
    [SerializeField]
    float MinSpawnDistance = 10;
    [SerializeField]
    float MaxSpawnDistance = 25;
    [SerializeField]
    List<string> TrackedTags = new List<string> { "Player", "Ship", "Coin", "Booster" };

    Dictionary<GameObject, GameObject> aiShips = new Dictionary<GameObject, GameObject>();

    void Start()
    {
        SessionScoreCoin.sessionInst.Reset();
        Instantiate(PlayerShips[Globals.PlayerShipType]);

        for (int i = 0; i < AICount; i++)
            CreateAI(AIShips[i % AIShips.Length]);

        AbstractAIController.OnAIDestroyed += new AbstractAIController.AIDestroyed(ReplaceAI);
        if (OnScoreCoinUpdated != null)
            OnScoreCoinUpdated();
    }

    void OnDestroy()
    {
        AbstractAIController.OnAIDestroyed -= new AbstractAIController.AIDestroyed(ReplaceAI);
    }

    void CreateAI(GameObject prefab)
    {
        GameObject ship = Instantiate(prefab);
        float angle = Random.Range(0f, 2 * Mathf.PI);
        ship.transform.position = new Vector3(Mathf.Cos(angle), Mathf.Sin(angle)) * Random.Range(MinSpawnDistance, MaxSpawnDistance);
        ship.transform.Rotate(Vector3.forward * Random.Range(0f, 360f));
        ship.GetComponent<AbstractAIController>().InitializeAI(AITriggerRadius, new List<string>(TrackedTags));
        aiShips.Add(ship, prefab);
    }

    void ReplaceAI(int id)
    {
        foreach (GameObject ship in new List<GameObject>(aiShips.Keys))
        {
            if (ship.GetInstanceID() != id)
                continue;

            GameObject prefab = aiShips[ship];
            aiShips.Remove(ship);
            Destroy(ship);
            CreateAI(prefab);
            return;
        }
    }
}
