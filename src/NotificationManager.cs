using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows queued notifications one at a time on its Text, each for displayTime seconds, then hides
/// the Text.
/// </summary>
public class NotificationManager : Singleton<NotificationManager>
{
    public Text text;
    public float displayTime = 2f;

    private Queue<KeyValuePair<string, Color>> notifications = new Queue<KeyValuePair<string, Color>>();
    private bool showing;

    protected NotificationManager() { }

    /// <summary>
    /// term is a localization term, shown through the Text's Localize.
    /// </summary>
    public void AddNotification(string term, Color colour)
    {
        notifications.Enqueue(new KeyValuePair<string, Color>(term, colour));

        if (!showing)
            StartCoroutine(ShowNotifications());
    }

    private IEnumerator ShowNotifications()
    {
        showing = true;

        while (notifications.Count > 0)
        {
            KeyValuePair<string, Color> notification = notifications.Dequeue();
            text.gameObject.SetActive(true);
            text.GetComponent<I2.Loc.Localize>().Term = notification.Key;
            text.color = notification.Value;
            yield return new WaitForSeconds(displayTime);
        }

        text.gameObject.SetActive(false);
        showing = false;
    }
}
