/*
 * Keeps the score and coin labels current. It refreshes on score and coin events from three
 * sources and once at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCoins : MonoBehaviour
{

    [SerializeField]
    Text score;
    [SerializeField]
    Text coins;
    // Use this for initialization
    void Start()
    {
        CoinTriggerCallback.OnScoreCoinUpdated += new CoinTriggerCallback.UpdateScoreCoin(UpdateUI);
        CreateShips.OnScoreCoinUpdated += new CreateShips.UpdateScoreCoin(UpdateUI);
        CannonBallBehaviour.OnScoreCoinUpdated += new CannonBallBehaviour.UpdateScoreCoin(UpdateUI);
        UpdateUI();
    }

    private void OnDestroy()
    {
        CoinTriggerCallback.OnScoreCoinUpdated -= new CoinTriggerCallback.UpdateScoreCoin(UpdateUI);
        CannonBallBehaviour.OnScoreCoinUpdated -= new CannonBallBehaviour.UpdateScoreCoin(UpdateUI);
        CreateShips.OnScoreCoinUpdated -= new CreateShips.UpdateScoreCoin(UpdateUI);
    }

    void UpdateUI()
    {
        score.text = SessionScoreCoin.sessionInst.GetScore().ToString();
        // The coin label is only updated when a balance manager exists; otherwise it keeps its
        // previous text.
        if (Globals.sscManager != null)
            coins.text = Globals.sscManager.GetBalance().ToString();
    }
}
