/*
 * Hides the no-connection popup, then checks reachability and a request to google.com, repeating
 * every 5 seconds. On the first failure it shows the popup, publishes NO_CONNECTIVITY and stops
 * checking. The home button loads scene 0.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ConnectivityChecker : MonoBehaviour
{
    public GameObject noConnectionPopup;
    public Button homeButton;

    private void Start()
    {
        noConnectionPopup.SetActive(false);
        StartCoroutine(Check());

        // The listener clears itself after the first click, so later clicks do nothing.
        homeButton.onClick.AddListener(()=> { 
                GoMenu ();
                homeButton.onClick.RemoveAllListeners();
            });
    }

    public void GoMenu ()
    {
        SceneManager.LoadScene(0);
    }

    private IEnumerator Check()
    {
        yield return new WaitForEndOfFrame();
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("NO NET");
            NoNet();
            yield break;
        }

        WWW www = new WWW("http://google.com");
        yield return www;

        if (www.error != null)
        {
            Debug.Log("NO NET");
            NoNet();
            yield break;
        }

        yield return new WaitForSeconds(5f);
        // Each pass starts a new coroutine instead of looping; a failed pass ends the chain, so
        // checking never resumes by itself.
        StartCoroutine(Check());
    }

    private void NoNet()
    {
        noConnectionPopup.SetActive(true);
        SimpleBus.PublishGameEvent(GameEvent.NO_CONNECTIVITY, null);
    }
}
