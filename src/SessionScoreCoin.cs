using UnityEngine;

/// <summary>
/// Per-scene score, hit and skunk tallies. sessionInst is the last instance awakened.
/// </summary>
public class SessionScoreCoin : MonoBehaviour
{
    public static SessionScoreCoin sessionInst;

    int currentSceneScore;

    private int hits;
    private int skuns;

    void Awake()
    {
        sessionInst = this;
    }

    /// <summary>
    /// Sets all three tallies to zero. The add methods also accept negative amounts.
    /// </summary>
    public void Reset()
    {
        currentSceneScore = 0;
        hits = 0;
        skuns = 0;
    }

    public void AddScore(int score)
    {
        currentSceneScore += score;
    }

    public int GetScore()
    {
        return currentSceneScore;
    }

    public void AddHit(int hit)
    {
        hits += hit;
    }

    public int GetHits()
    {
        return hits;
    }

    public void AddSkunk(int skuns)
    {
        this.skuns += skuns;
    }

    public int GetSkunk()
    {
        return skuns;
    }
}
