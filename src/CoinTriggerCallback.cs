using UnityEngine;

/// <summary>
/// A coin: plays the coin effect, and the player's ship gains its coins and score.
/// </summary>
public class CoinTriggerCallback : TriggerCallback
{
    public delegate void UpdateScoreCoin();
    public static event UpdateScoreCoin OnScoreCoinUpdated;

    [SerializeField]
    int Coins = 10;
    [SerializeField]
    int Score = 5;

    public override void Callback(Transform tr)
    {
        ObjectFactory.Instance.RequestObjectFromPoolCode("CoinAnim").GetComponent<CoinAnimation>().PositionCoin(transform.position);
        if (!tr.CompareTag("Player"))
            return;

        Globals.sscManager.AddCoins(Coins);
        SessionScoreCoin.sessionInst.AddScore(Score);
        if (OnScoreCoinUpdated != null)
            OnScoreCoinUpdated();
    }
}
