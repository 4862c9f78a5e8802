using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A theme's button, locked (its Button disabled, its lock icon showing) until Unlock.
/// </summary>
public class ThemeButton : MonoBehaviour
{
    public GameObject lockIcon;

    public void Unlock()
    {
        GetComponent<Button>().enabled = true;
        lockIcon.SetActive(false);
    }
}
