/*
 * Shows booster messages in a text element. Each new message replaces the previous one and hides
 * after three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RoomMessage : MonoBehaviour
{
    public static RoomMessage instance;
    public Text UIText;

    void Awake()
    {
        instance = this;
        Booster.OnMessageSent += new Booster.SendMessage(AddMessage);
    }

    void OnDestroy()
    {
        Booster.OnMessageSent -= new Booster.SendMessage(AddMessage);
    }

    public void AddMessage(string message)
    {
        UIText.gameObject.SetActive(true);
        UIText.text = message.ToUpper();
        // Stopping the old timer gives the newest message the full three seconds.
        StopAllCoroutines();
        StartCoroutine(WaitSomeTime());
    }

    IEnumerator WaitSomeTime()
    {
        yield return new WaitForSeconds(3f);
        UIText.gameObject.SetActive(false);
    }
}
