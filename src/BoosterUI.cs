/*
 * Shows a countdown and radial fill for one booster code. It listens to Booster.OnTransformBoosted
 * and, on a matching code, pulses its scale and restarts the timer; Update counts down until it
 * resets.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoosterUI : MonoBehaviour
{
    [SerializeField]
    Text BoosterTimeCounter;
    [SerializeField]
    Image BoosterImage;
    [SerializeField]
    string CodeListener;

    float boosterTime;
    float currentBoosterTime;

    bool Animate;


    void Awake()
    {
        InitialSetup();
        Booster.OnTransformBoosted += new Booster.Boosted(BoosterListener);
    }

    void OnDestroy()
    {
        // Removing a new delegate works because delegates are equal when they have the same target
        // and method.
        Booster.OnTransformBoosted -= new Booster.Boosted(BoosterListener);
    }

    void InitialSetup()
    {
        BoosterTimeCounter.text = string.Empty;
        BoosterImage.fillAmount = 0;
        Animate = false;
    }

    void Update()
    {
        if (!Animate) return;

        currentBoosterTime -= Time.deltaTime;
        // Truncation means 2.7 seconds shows "2 SEC", and the display clears as soon as under one
        // second is left.
        int time = (int)currentBoosterTime;
        if (time <= 0)
        {
            InitialSetup();
        }
        else
        {
            BoosterTimeCounter.text = string.Format("{0} sec", time).ToUpper();
            // The fill runs from 1 down toward 0; for example, 15 of 30 seconds left gives 0.5.
            BoosterImage.fillAmount = currentBoosterTime / boosterTime;
        }
    }

    void BoosterListener(string code, float time)
    {
        Debug.Log(code + " " + CodeListener);
        if (code.Equals(CodeListener))
        {
            // Scales up to 1.5 over 0.2 seconds, then back to 1 over another 0.2 seconds.
            LeanTween.scale(GetComponent<RectTransform>(), Vector3.one * 1.5f, 0.2f).setOnComplete(() =>
                LeanTween.scale(GetComponent<RectTransform>(), Vector3.one, 0.2f));
            StartUIBooster(time);
        }
    }

    void StartUIBooster(float time)
    {
        boosterTime = currentBoosterTime = time;
        Animate = true;
    }
}
