using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// High score, coin balance, owned ships, player name and tutorial state. Loaded from PlayerPrefs when
/// created and saved there on quit or pause.
/// </summary>
public class StoreScoreCoinManager
{
    private const string HIGH_SCORE_KEY = "highScore";
    private const string BALANCE_KEY = "balance";
    private const string OWNED_SHIPS_KEY = "ownedShips";
    private const string USER_NAME_KEY = "userName";
    private const string TUTORIAL_KEY = "tutorialShown";
    private const string GAME_INDEX_KEY = "gameIndex";

    /// <summary>
    /// Prices by ship index in rising order; ship 0 is owned from the start.
    /// </summary>
    private static readonly int[] shipPrices = new int[] { 0, 100, 250, 500 };
    private const int START_BALANCE = 100;

    public bool tutorialShown;

    private int highScore;
    private int balance;
    private int ownedShips;
    private int gameIndex;
    private string userName;

    public StoreScoreCoinManager()
    {
        highScore = PlayerPrefs.GetInt(HIGH_SCORE_KEY, 0);
        balance = PlayerPrefs.GetInt(BALANCE_KEY, START_BALANCE);
        // One bit per ship index.
        ownedShips = PlayerPrefs.GetInt(OWNED_SHIPS_KEY, 1);
        gameIndex = PlayerPrefs.GetInt(GAME_INDEX_KEY, 0);
        userName = PlayerPrefs.GetString(USER_NAME_KEY, Globals.PlayerName);
        tutorialShown = PlayerPrefs.GetInt(TUTORIAL_KEY, 0) == 1;
    }

    public int GetHighScore() { return highScore; }

    public int GetBalance() { return balance; }

    public bool HasBalance(int amount) { return balance >= amount; }

    public string GetUserName() { return userName; }

    /// <summary>
    /// Kept in PlayerPrefs at once, so the name lasts even when the app ends in battle.
    /// </summary>
    public void SetUserName(string name)
    {
        userName = name;
        PlayerPrefs.SetString(USER_NAME_KEY, userName);
    }

    public int GetGameIndex() { return gameIndex; }

    public bool IsShipAvailable(int index) { return (ownedShips & (1 << index)) != 0; }

    public int GetShipPrice(int index) { return shipPrices[index]; }

    /// <summary>
    /// Takes the price from the balance and calls success, or calls fail when the balance is short.
    /// </summary>
    public void PurchaseShip(int index, System.Action success, System.Action fail)
    {
        if (!HasBalance(GetShipPrice(index)))
        {
            fail();
            return;
        }
        balance -= GetShipPrice(index);
        ownedShips |= 1 << index;
        success();
    }

    public void AddCoins(int coins) { balance += coins; }

    /// <summary>
    /// Counts a finished game; a higher score becomes the high score and is published as UPDATE_SCORE.
    /// </summary>
    public void RecordGame(int score)
    {
        gameIndex++;
        if (score <= highScore)
            return;
        highScore = score;
        Dictionary<string, object> data = new Dictionary<string, object>();
        data.Add("score", highScore);
        SimpleBus.PublishGameEvent(GameEvent.UPDATE_SCORE, data);
    }

    public void OnApplicationQuitOrPause()
    {
        PlayerPrefs.SetInt(HIGH_SCORE_KEY, highScore);
        PlayerPrefs.SetInt(BALANCE_KEY, balance);
        PlayerPrefs.SetInt(OWNED_SHIPS_KEY, ownedShips);
        PlayerPrefs.SetInt(GAME_INDEX_KEY, gameIndex);
        PlayerPrefs.SetString(USER_NAME_KEY, userName);
        PlayerPrefs.SetInt(TUTORIAL_KEY, tutorialShown ? 1 : 0);
    }
}
