using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes the camera for a moment, then puts it back where it was.
/// </summary>
public class CameraShake : MonoBehaviour
{
    [SerializeField]
    float Duration = 0.3f;
    [SerializeField]
    float Magnitude = 0.3f;

    static CameraShake instance;

    public static CameraShake Instance
    {
        get
        {
            return instance;
        }
    }

    Vector3 restPosition;

    void Awake()
    {
        instance = this;
        restPosition = transform.localPosition;
    }

    public void Shake(Transform source)
    {
        StopAllCoroutines();
        StartCoroutine(ShakeCamera());
    }

    IEnumerator ShakeCamera()
    {
        for (float t = 0; t < Duration; t += Time.deltaTime)
        {
            transform.localPosition = restPosition + (Vector3)(Random.insideUnitCircle * Magnitude);
            yield return null;
        }
        transform.localPosition = restPosition;
    }
}
