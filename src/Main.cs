/*
 * Runs the ship selection screen. Awake sets up the user provider and GA. Start gets the shared
 * StoreScoreCoinManager, wires the buttons and name field, places one instance of each ship prefab
 * ten units apart, and shows the first ship. Left and right move the selection, and ChangeShip
 * slides the camera and refreshes the specs, price and confirm button. Confirm either starts a
 * battle through the one-time tutorial and FakeLoading, or buys the ship. Score and coin events
 * update the labels, and the manager saves on pause or quit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class Seperator
{
}

public class Main : MonoBehaviour
{
    public GameObject cameraContainer;
    public UIElements uiElements;
    public GameObject[] shipPrefabs;
    public ShipDataContainer shipDataContainer;
    public FakeLoading fakeLoading;
    public Tutorial tutorial;

    /// <summary>
    /// The same instance as Globals.sscManager, set in Start.
    /// </summary>
    private StoreScoreCoinManager sscManager;
    private GameObject[] ships;
    /// <summary>
    /// Starts at 0. It indexes ships, shipDataContainer.ships and the manager's ship data, and the
    /// left and right handlers keep it within 0 to ships.Length - 1.
    /// </summary>
    private int selectedShip;

    /// <summary>
    /// Order matches specTexts 0 to 5 in UpdateShipSpecs.
    /// </summary>
    static string[] shipSpecString = new string[] {
        "CANONS:",
        "RANGE:",
        "DAMAGE:",
        "TURN:",
        "HP:",
        "SPEED:"};

    /// <summary>
    /// Runs before Start, so GA is initialized before PurchaseSuccess can call TrackEvent. The
    /// version string is "1".
    /// </summary>
    private void Awake() {
        Assets.Scripts.Framework.Services.UserService.UserProvider userProvider = new Assets.Scripts.Framework.Services.UserService.UserProvider();
        userProvider.Awake();
        userProvider.Start();

        GAConfig gaConfig = new GAConfig();
        gaConfig.SetApplicationId("YOUR_APPLICATION_ID");
        gaConfig.SetUserId(userProvider.GetUserID());
        gaConfig.SetIDFA(userProvider.GetIDFA());
        gaConfig.SetApplicationVersion("" + 1);
        GA.Init(gaConfig); // init GA with the game configuration
    }

    private void Start ()
    {
        Application.targetFrameRate = 30;

        // Only the first Main to start creates the manager; after a scene reload the existing one
        // is reused.
        if (Globals.sscManager == null)
        {
            Globals.sscManager = new StoreScoreCoinManager();
        }

        sscManager = Globals.sscManager;

        uiElements.leftButton.onClick.AddListener(OnClickLeft);
        uiElements.rightButton.onClick.AddListener(OnClickRight);
        uiElements.confirmButton.onClick.AddListener(OnClickConfirm);
        uiElements.inputField.onValueChanged.AddListener(OnNameChanged);

        ships = new GameObject[shipPrefabs.Length];

        for (int i = 0; i < shipPrefabs.Length; i++)
        {
            ships[i] = Instantiate(shipPrefabs[i]);
            ships[i].transform.SetParent(transform);
            // The 10-unit spacing must match the camera target in ChangeShip, selectedShip * 10.
            // For example, ship 2 sits at local x 20 and the camera moves to world x 20. The two
            // line up only when this object sits at world x 0.
            ships[i].transform.localPosition = new Vector3(i * 10, 0, 0);
        }

        ChangeShip(selectedShip);

        // The handlers read the keys "score" and "coin". A published payload without its key
        // throws KeyNotFoundException.
        SimpleBus.SubscribeGameEvent(GameEvent.UPDATE_SCORE, UpdateScore);
        SimpleBus.SubscribeGameEvent(GameEvent.UPDATE_COIN, UpdateCoin);

        uiElements.scoreText.text = sscManager.GetHighScore().ToString();
        uiElements.coinText.text = sscManager.GetBalance().ToString();
        // The name is set after the onValueChanged listener is added, so the stored name also goes
        // through the uppercasing.
        uiElements.inputField.text = sscManager.GetUserName();
    }

    private void UpdateScore(IDictionary<string, object> data)
    {
        uiElements.scoreText.text = data["score"].ToString();
    }

    private void UpdateCoin(IDictionary<string, object> data)
    {
        uiElements.coinText.text = data["coin"].ToString();
    }

    /// <summary>
    /// shipDataContainer.ships needs an entry for every prefab index. Each line shows a cyan label
    /// followed by a white value.
    /// </summary>
    private void UpdateShipSpecs(int selectedShip)
    {
        uiElements.shipTitle.text = shipDataContainer.ships[selectedShip].shipTitle.ToUpper();

        uiElements.specTexts[0].text = Utils.ColorTagString(shipSpecString[0], "00c5e2") + Utils.ColorTagString(shipDataContainer.ships[selectedShip].canonCount.ToUpper(), "ffffff");
        uiElements.specTexts[1].text = Utils.ColorTagString(shipSpecString[1], "00c5e2") + Utils.ColorTagString(shipDataContainer.ships[selectedShip].range.ToUpper(), "ffffff");
        uiElements.specTexts[2].text = Utils.ColorTagString(shipSpecString[2], "00c5e2") + Utils.ColorTagString(shipDataContainer.ships[selectedShip].damage.ToUpper(), "ffffff");
        uiElements.specTexts[3].text = Utils.ColorTagString(shipSpecString[3], "00c5e2") + Utils.ColorTagString(shipDataContainer.ships[selectedShip].rotationSpeed.ToUpper(), "ffffff");
        uiElements.specTexts[4].text = Utils.ColorTagString(shipSpecString[4], "00c5e2") + Utils.ColorTagString(shipDataContainer.ships[selectedShip].HP.ToUpper(), "ffffff");
        uiElements.specTexts[5].text = Utils.ColorTagString(shipSpecString[5], "00c5e2") + Utils.ColorTagString(shipDataContainer.ships[selectedShip].maxSpeed.ToUpper(), "ffffff");
    }

    private void UpdatePriceText(IDictionary<string, object> data)
    {
        uiElements.priceContainer.SetActive(true);
        uiElements.priceText.text = "n/a";
    }

    private void OnClickLeft()
    {
        if (selectedShip > 0)
        {
            selectedShip--;
            ChangeShip(selectedShip);
        }
    }

    private void OnClickRight()
    {
        if (selectedShip < ships.Length - 1)
        {
            selectedShip++;
            ChangeShip(selectedShip);
        }
    }

    private void OnClickConfirm()
    {
        if (sscManager.IsShipAvailable(selectedShip))
        {
            // Indices above 2 are stored as 2: selecting ship 4 battles as type 2.
            Globals.PlayerShipType = selectedShip > 2 ? 2 : selectedShip;
            Debug.Log("BATTLE " + Globals.PlayerShipType);

            sscManager.SetUserName(uiElements.inputField.text);
            // The first time, the tutorial plays first and its callback opens the loading banner,
            // then marks the tutorial as shown.
            if (!sscManager.tutorialShown)
            {
                tutorial.StartTutorial(() => {
                        fakeLoading.BannerOpen();
                        sscManager.tutorialShown = true;
                    });
            }
            else
            {
                fakeLoading.BannerOpen();
            }
        }
        else
        {
            Debug.Log("BUY");
            // On success, PurchaseSuccess refreshes the view. On failure, only a log message is
            // written.
            sscManager.PurchaseShip(selectedShip, PurchaseSuccess, () => {Debug.Log("Not enough coins");});
        }
    }

    private void OnNameChanged(string value)
    {
        uiElements.inputField.text = value.ToUpper();
    }

    private void PurchaseSuccess()
    {
        // Refreshing now shows the ship as owned, so the button reads BATTLE!. The coin event is
        // then handled by UpdateCoin.
        ChangeShip(selectedShip);

        Dictionary<string, object> uiData = new Dictionary<string, object>();
        uiData.Add("coin", sscManager.GetBalance());
        SimpleBus.PublishGameEvent(GameEvent.UPDATE_COIN, uiData);

        Dictionary<string, string> ga_data = new Dictionary<string, string> ();
        ga_data.Add (Globals.GA_SHIP_TYPE, "" + selectedShip);
        ga_data.Add (Globals.GA_GAME_INDEX, "" + sscManager.GetGameIndex ());
        GA.TrackEvent (Globals.GAE_SHIP, ga_data);
    }

    private void ChangeShip(int selectedShip)
    {
        LeanTween.moveX(cameraContainer, selectedShip * 10, 0.2f).setEase(LeanTweenType.easeOutBack);

        UpdateShipSpecs(selectedShip);

        bool isAvailable = sscManager.IsShipAvailable(selectedShip);

        uiElements.priceContainer.SetActive(!isAvailable);
        uiElements.priceText.text = sscManager.GetShipPrice(selectedShip).ToString();

        // Enabled when the ship is owned or affordable. For example, an unowned ship priced 500
        // with a balance of 300 disables the button.
        uiElements.confirmButton.interactable = sscManager.HasBalance(sscManager.GetShipPrice(selectedShip)) || isAvailable;
        uiElements.confirmButtonText.text = isAvailable ? "BATTLE!" : "BUY!";
    }

    /// <summary>
    /// Saves only on the pause, not on resume.
    /// </summary>
    private void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            sscManager.OnApplicationQuitOrPause();
        }
    }

    private void OnApplicationQuit()
    {
        sscManager.OnApplicationQuitOrPause();
    }
}

[System.Serializable]
public class UIElements
    {
        public Button confirmButton;
        public GameObject priceContainer;
        public Text priceText;
        public Text confirmButtonText;
        public Text shipTypeText;
        public Text shipTitle;
        public Text[] specTexts;
        public Button leftButton;
        public Button rightButton;
        public InputField inputField;
        public Text scoreText;
        public Text coinText;
    }
