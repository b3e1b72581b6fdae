using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs a two-panel tutorial. Each button press advances START to STEP_1 to STEP_2 to END, and
/// after the last panel it invokes the end callback and destroys itself.
/// </summary>
public class Tutorial : MonoBehaviour
{
    private enum TutorialState
    {
        START,
        STEP_1,
        STEP_2,
        END
    }

    public GameObject[] panels;

    public Button button;
    public Text buttonText;

    System.Action endCallback;
    TutorialState tState;

    public void StartTutorial(System.Action endCallback)
    {
        gameObject.SetActive(true);
        tState = TutorialState.START;
        // The first panel is shown right away; the button listener added next handles later steps.
        NextStep();
        button.onClick.AddListener(NextStep);
        // Stored after the first step, which is safe because only the STEP_2 branch reads it.
        this.endCallback = endCallback;
    }

    private void NextStep()
    {
        switch (tState)
        {
            case TutorialState.START:
                ActivatePanel(0);
                ChangeButtonText("next");
                tState = TutorialState.STEP_1;
                break;
            case TutorialState.STEP_1:
                ActivatePanel(1);
                ChangeButtonText("ok");
                tState = TutorialState.STEP_2;
                break;
            case TutorialState.STEP_2:
                // No END case exists, so presses after the end do nothing.
                Destroy();
                tState = TutorialState.END;
                break;
        }
    }

    private void ActivatePanel(int index)
    {
        for (int i = 0; i < panels.Length; i++)
        {
            // Exactly one panel is visible at a time.
            panels[i].SetActive(i == index);
        }
    }

    private void ChangeButtonText(string text)
    {
        buttonText.text = text.ToUpper();
    }

    private void Destroy()
    {
        // endCallback must be non-null here. It runs before the object is destroyed, so it still
        // sees the tutorial active.
        endCallback();
        button.onClick.RemoveAllListeners();
        // This call resolves to Unity's Object.Destroy, not to this parameterless method.
        Destroy(gameObject);
    }
}
