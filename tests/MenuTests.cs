using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void CarouselStopsAtBothEndsAndFollowsTheShip()
    {
        // Pressing left at the first ship leaves it selected.
        Run("click LeftButton");
        Assert.Equal("SLOOP", Text("ShipTitle"));
        // Extra right presses stop at the last ship, and the 0.3 second wait lets the camera reach
        // x = 30.
        Run("click RightButton", "click RightButton", "click RightButton", "click RightButton", "wait 0.3");
        Assert.Equal("GALLEON", Text("ShipTitle"));
        Assert.Equal(30, Find("CameraContainer").transform.position.x, 3);
        Assert.Equal("<color=#00c5e2>HP:</color><color=#ffffff>200</color>", Text("Spec4"));
        Assert.Equal("500", Text("PriceText"));
        Assert.Equal("BUY!", Text("ConfirmButtonText"));
    }

    [Fact]
    public void BuyingTakesThePriceAndUnlocksTheShip()
    {
        // The starting 100 coins buy exactly the first ship to the right, leaving 0.
        Run("click RightButton", "click ConfirmButton");
        Assert.Equal("0", Text("CoinText"));
        Assert.Equal("BATTLE!", Text("ConfirmButtonText"));
        Assert.Null(Find("PriceContainer"));
        Assert.Contains("[GA] ship ship_type=1 game_index=0", output.ToString());
        Run("click RightButton");
        // The next ship is still locked and cannot be afforded, so confirm stays disabled.
        Assert.False(Host.Active<Button>("ConfirmButton").interactable);
    }

    [Fact]
    public void PurchaseNeedsTheBalance()
    {
        StoreScoreCoinManager manager = Globals.sscManager;
        string result = null;
        manager.PurchaseShip(2, () => result = "bought", () => result = "short");
        Assert.Equal("short", result);
        // A failed purchase leaves the balance and the lock as they were.
        Assert.Equal(100, manager.GetBalance());
        Assert.False(manager.IsShipAvailable(2));
        manager.AddCoins(150);
        manager.PurchaseShip(2, () => result = "bought", () => result = "short");
        Assert.Equal("bought", result);
        // 100 plus 150 is 250, all spent on ship 2.
        Assert.Equal(0, manager.GetBalance());
        Assert.True(manager.IsShipAvailable(2));
    }

    [Fact]
    public void NameIsUpperCaseAndSavedOnBattle()
    {
        // Typed text is shown in upper case, and it is kept across a relaunch only after battle is
        // pressed.
        Run("type NameInput bob");
        Assert.Equal("BOB", Host.Active<InputField>("NameInput").text);
        Run("click ConfirmButton");
        Relaunch();
        Assert.Equal("BOB", Host.Active<InputField>("NameInput").text);
    }

    [Fact]
    public void HighScoreAndCoinsLastAcrossLaunches()
    {
        Globals.sscManager.AddCoins(50);
        Globals.sscManager.RecordGame(120);
        Assert.Equal("120", Text("ScoreText"));
        Run("pause");
        Relaunch();
        Assert.Equal("120", Text("ScoreText"));
        // The starting 100 coins plus the 50 added give 150, and recording the game moves the game
        // index to 1.
        Assert.Equal("150", Text("CoinText"));
        Assert.Equal(1, Globals.sscManager.GetGameIndex());
    }

    [Fact]
    public void TutorialShowsTwoPanelsOnceThenOpensTheBanner()
    {
        Run("click ConfirmButton");
        Assert.Equal("NEXT", Text("TutorialButtonText"));
        Assert.NotNull(Find("TutorialPanel0"));
        Run("click TutorialButton");
        Assert.Equal("OK", Text("TutorialButtonText"));
        Assert.Null(Find("TutorialPanel0"));
        Assert.NotNull(Find("TutorialPanel1"));
        Assert.Null(Find("Banner"));
        Run("click TutorialButton");
        Assert.Null(Find("Tutorial"));
        Assert.NotNull(Find("Banner"));
        // Once both panels are dismissed, the tutorial stays hidden after a relaunch.
        Run("quit");
        Relaunch();
        Run("click ConfirmButton");
        Assert.Null(Find("TutorialButton"));
        Assert.NotNull(Find("Banner"));
    }

    [Fact]
    public void BannerStepsThroughMatchmakingToTheBattle()
    {
        Network(true);
        Globals.sscManager.tutorialShown = true;
        // The flag skips the tutorial. The status moves on at 1.4 s, 6.4 s and 9.4 s after
        // confirm.
        Run("click ConfirmButton", "wait 1.3");
        Assert.Equal("CONNECTING TO SERVER...", Text("StatusText"));
        Run("wait 0.1");
        Assert.Equal("LOOKING FOR A ROOM...", Text("StatusText"));
        Assert.NotEqual(0, Find("Wheel").transform.rotation.eulerAngles.z);
        Run("wait 5");
        Assert.Equal("JOINING ROOM...", Text("StatusText"));
        Run("wait 3");
        Assert.NotNull(Find("CreateShips"));
        Assert.Null(Find("Main"));
    }

    [Fact]
    public void BannerWithoutNetworkShowsTheErrorAndCloses()
    {
        Globals.sscManager.tutorialShown = true;
        // Close does nothing while the banner is still connecting.
        Run("click ConfirmButton", "click CloseButton");
        Assert.NotNull(Find("Banner"));
        Run("wait 2");
        Assert.Equal("ERROR: CANNOT CONNECT TO INTERNET!", Text("StatusText"));
        // The error leaves the player in the menu until close is pressed.
        Run("wait 10");
        Assert.NotNull(Find("Main"));
        Run("click CloseButton");
        Assert.Null(Find("Banner"));
        Run("click ConfirmButton", "wait 1", "pause");
        Assert.Null(Find("Banner"));
    }

    [Fact]
    public void UserIdIsKeptAndStartsTheAnalytics()
    {
        string id = PlayerPrefs.GetString("userService_UserId");
        Assert.Matches("^[0-9a-f]{32}$", id);
        Assert.Contains("[GA] init app=YOUR_APPLICATION_ID user=" + id + " idfa= version=1", output.ToString());
        Relaunch();
        Assert.Equal(id, PlayerPrefs.GetString("userService_UserId"));
        // The id is logged once per launch, so two launches give two matches.
        Assert.Equal(2, Regex.Matches(output.ToString(), "user=" + id).Count);
    }
}
