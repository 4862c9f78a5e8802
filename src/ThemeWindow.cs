/*
 * Runs the theme picker. On Awake and each enable it unlocks theme buttons by player level and by
 * the review flag. A click switches the Background theme and replays that theme's explosion. It
 * marks the chosen button by making it non-interactable and moving a highlight behind it. The
 * square theme starts out selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThemeWindow : MonoBehaviour
{
    public ThemeButton triangleButton;
    public ThemeButton starButton;
    public ThemeButton torusButton;
    public ThemeButton exclusiveButton;

    /// <summary>
    /// Each threshold is compared with &gt;=. With the defaults, level 12 unlocks triangle and star
    /// but not torus.
    /// </summary>
    public int triangleUnlockLevel = 5;
    public int starUnlockLevel = 10;
    public int torusUnlockLevel = 15;

    public Button square;
    public Button triangle;
    public Button star;
    public Button torus;
    public Button exclusive;

    public GameObject squareExplosion;
    public GameObject triangleExplosion;
    public GameObject starExplosion;
    public GameObject torusExplosion;

    public Background background;

    public RectTransform themeSelectHighlight;

    void Awake()
    {
        UpdateThemes();

        square.interactable = false;
        MoveHighlight(square);
    }

    private void MoveHighlight(Button button)
    {
        // The highlight is reparented, centred and made the first sibling so that it draws behind
        // the button's own graphics.
        themeSelectHighlight.parent = button.transform;
        themeSelectHighlight.localPosition = Vector3.zero;
        themeSelectHighlight.SetAsFirstSibling();
    }

    void OnEnable()
    {
        UpdateThemes();
    }

    public void UpdateThemes()
    {
        // This method only ever calls Unlock and never locks a button.
        if (Singleton<Player>.Instance.Level >= triangleUnlockLevel)
            triangleButton.Unlock();

        if (Singleton<Player>.Instance.Level >= starUnlockLevel)
            starButton.Unlock();

        if (Singleton<Player>.Instance.Level >= torusUnlockLevel)
            torusButton.Unlock();

        if (Singleton<Player>.Instance.HasReviewed)
            exclusiveButton.Unlock();
    }

    public void ThemeButtonOnClick(int themeID)
    {
        // Clicking the current theme does nothing, so its explosion is not replayed.
        if (background.Theme == (Theme)themeID)
            return;

        square.interactable = true;
        triangle.interactable = true;
        star.interactable = true;
        torus.interactable = true;
        exclusive.interactable = true;

        switch ((Theme)themeID)
        {
            case Theme.Square:
                // Turning the effect off and then on re-enables it even if it is still active from
                // an earlier click.
                squareExplosion.SetActive(false);
                squareExplosion.SetActive(true);
                square.interactable = false;
                MoveHighlight(square);
                break;

            case Theme.Triangle:
                triangleExplosion.SetActive(false);
                triangleExplosion.SetActive(true);
                triangle.interactable = false;
                MoveHighlight(triangle);
                break;

            case Theme.Star:
                starExplosion.SetActive(false);
                starExplosion.SetActive(true);
                star.interactable = false;
                MoveHighlight(star);
                break;

            case Theme.Torus:
                torusExplosion.SetActive(false);
                torusExplosion.SetActive(true);
                torus.interactable = false;
                MoveHighlight(torus);
                break;

            // The exclusive theme and any unmatched id land here, with no explosion.
            default:
                exclusive.interactable = false;
                MoveHighlight(exclusive);
                break;
        }

        background.ChangeTheme(themeID);
    }
}
