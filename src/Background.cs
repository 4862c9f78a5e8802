/// <summary>
/// Has one child per Theme, in Theme order, and shows only the child of its theme.
/// </summary>
public class Background : Singleton<Background>
{
    private Theme theme;

    protected Background() { }

    public Theme Theme
    {
        get { return theme; }
    }

    public void ChangeTheme(Theme theme)
    {
        this.theme = theme;

        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i == (int)theme);
        }
    }

    public void ChangeTheme(int themeID)
    {
        ChangeTheme((Theme)themeID);
    }
}
