using UnityEngine;

/// <summary>
/// A pooled effect: it shows for Duration seconds, then hides itself.
/// </summary>
public class CoinAnimation : MonoBehaviour
{
    [SerializeField]
    float Duration = 1f;

    float shownFor;

    public void PositionCoin(Vector3 position)
    {
        transform.position = position;
        shownFor = 0;
    }

    void Update()
    {
        shownFor += Time.deltaTime;
        if (shownFor < Duration)
            return;

        shownFor = 0;
        gameObject.SetActive(false);
    }
}
