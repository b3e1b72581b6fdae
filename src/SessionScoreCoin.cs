/*
 * Holds plain counters that only grow through the Add methods and return to zero on Reset.
 */
using UnityEngine;

/// <summary>
/// Per-scene score, hit and sunk tallies. sessionInst is the last instance awakened.
/// </summary>
public class SessionScoreCoin : MonoBehaviour
{
    public static SessionScoreCoin sessionInst;

    int currentSceneScore;

    private int hits;
    private int sunk;

    void Awake()
    {
        sessionInst = this;
    }

    /// <summary>
    /// Unity's editor also calls a method named Reset when the component is reset in the Inspector.
    /// </summary>
    public void Reset()
    {
        currentSceneScore = 0;
        hits = 0;
        sunk = 0;
    }

    /// <summary>
    /// Negative values are accepted and lower the total.
    /// </summary>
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

    public void AddSunk(int sunk)
    {
        this.sunk += sunk;
    }

    public int GetSunk()
    {
        return sunk;
    }
}
