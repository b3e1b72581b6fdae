using UnityEngine;

public enum SoundsEnum
{
    ShipExplode,
    PickupPowerUp
}

/// <summary>
/// Plays one clip per SoundsEnum value, in the order of the enum.
/// </summary>
public class SoundManager : MonoBehaviour
{
    [SerializeField]
    AudioClip[] Clips;

    static SoundManager instance;

    public static SoundManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
    }

    public void CallSound(SoundsEnum sound, Vector3 position)
    {
        AudioSource.PlayClipAtPoint(Clips[(int)sound], position);
    }
}
