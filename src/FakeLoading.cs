/*
 * Drops a banner in from above and then steps through status messages while coroutines check the
 * network and wait random times before loading scene 1. A failed check shows the error message and
 * stops and resets the spinner. The close button or an app pause hides the object, which also ends
 * its running coroutines, but not while the banner is still tweening.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class FakeLoading : MonoBehaviour
{
    public GameObject banner;
    public GameObject loader;
    public Text statusText;
    public Button closeButton;

    /// <summary>
    /// Read by index: 0 on open, 1 during the check, 2 and 3 during the waits, 4 on failure.
    /// </summary>
    private static readonly string[] networkMessages = new string[]
    {
            "Checking for active network connection...",
            "Connecting to server...",
            "Looking for a room...",
            "Joining room...",
            "ERROR: Cannot connect to internet!"
        };

    public void BannerOpen()
    {
        gameObject.SetActive(true);
        closeButton.gameObject.SetActive(true);
        // BannerClose removes this listener, so each open followed by a close leaves the button
        // with no listener from this class.
        closeButton.onClick.AddListener(BannerClose);
        statusText.text = networkMessages[0].ToUpper();

        // A repeat call during the drop does not restart it. The banner is pushed up one screen
        // height and tweened back to where it started: at y 0 with a height of 1080, it jumps to
        // 1080 and falls to 0 in 0.8 seconds.
        if (!LeanTween.isTweening(banner))
        {
            banner.transform.localPosition += new Vector3(0, Screen.height, 0);
            LeanTween.moveLocalY(banner, banner.transform.localPosition.y - Screen.height, 0.8f)
                .setEase(LeanTweenType.easeOutBounce)
                .onComplete += () =>
                {
                    loader.GetComponent<CircleLoader>().animating = true;
                    // The spinner and the network check start only after the drop ends.
                    StartCoroutine(CheckNetConnection());
                };
        }
    }

    private void NoNet()
    {
        statusText.text = networkMessages[4].ToUpper();
        loader.GetComponent<CircleLoader>().animating = false;
        loader.GetComponent<CircleLoader>().ResetAnimation();
    }

    IEnumerator CheckNetConnection()
    {
        yield return new WaitForSeconds(0.5f);
        statusText.text = networkMessages[1].ToUpper();

        yield return new WaitForEndOfFrame();

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            NoNet();
            yield break;
        }

        WWW www = new WWW("http://google.com");
        yield return www;

        if (www.error != null)
        {
            NoNet();
        }
        else
        {
            StartCoroutine(ConnectToServer());
        }
    }

    private IEnumerator ConnectToServer()
    {
        // Together with WaitForSessionStart, the scene loads 3 to 8 seconds after a successful
        // check.
        float secondsToWait = Random.Range(3f, 5f);
        statusText.text = networkMessages[2].ToUpper();
        yield return new WaitForSeconds(secondsToWait);

        StartCoroutine(WaitForSessionStart());
    }

    private IEnumerator WaitForSessionStart()
    {
        statusText.text = networkMessages[3].ToUpper();
        float secondsToWait = Random.Range(0f, 3f);
        yield return new WaitForSeconds(secondsToWait);

        SceneManager.LoadScene(1);
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            BannerClose();
        }
    }

    public void BannerClose()
    {
        // A close request during the drop is ignored, even when it comes from a pause.
        if (LeanTween.isTweening(banner)) { return; }

        loader.GetComponent<CircleLoader>().animating = false;
        loader.GetComponent<CircleLoader>().ResetAnimation();
        closeButton.onClick.RemoveListener(BannerClose);
        gameObject.SetActive(false);
    }
}
