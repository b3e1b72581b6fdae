/*
 * Spins two UI images together about the z axis while animating is true, switching to a random
 * speed every 0.2 seconds of animated time; ResetAnimation returns both to zero rotation, and
 * Start calls it once.
 */
using UnityEngine;
using UnityEngine.UI;

public class CircleLoader : MonoBehaviour
{
    public bool animating { get; set; }

    public Image shadow;
    public Image wheel;

    private float randomRotationFactor = 50f;
    /// <summary>
    /// Starts at 1, so the first four animated frames each subtract 0.2 and pick a new speed before
    /// the steady 0.2-second rhythm begins.
    /// </summary>
    private float timer = 1f;

    private void Start()
    {
        ResetAnimation();
    }

    public void ResetAnimation()
    {
        shadow.transform.rotation = Quaternion.identity;
        wheel.transform.rotation = Quaternion.identity;
    }

    private void Update()
    {
        if (animating)
        {
            AnimateLoading();

            timer += Time.deltaTime;
            if (timer >= 0.2f)
            {
                timer -= 0.2f;
                // Equal odds of a slow 0–100 or a fast 400–500 degrees per second.
                randomRotationFactor = Random.Range(0, 2) == 0 ? Random.Range(0f, 100f) : Random.Range(400, 500f);
            }
        }
    }

    private void AnimateLoading()
    {
        shadow.transform.Rotate(Vector3.forward * randomRotationFactor * Time.deltaTime);
        wheel.transform.Rotate(Vector3.forward * randomRotationFactor * Time.deltaTime);
    }
}
