/// <summary>
/// The look of the current level: theme 0 is the default one, which keeps the prefabs as they
/// are; any other theme names its replacement pieces in its ThemeTemplate row.
/// </summary>
public class ThemeManager
{
    private static ThemeManager sInstance = null;

    public static ThemeManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ThemeManager();
            }
            return sInstance;
        }
    }

    private int GetTheme()
    {
        return GameManager.getInstance().GetCurrentLevelTemplate().Theme;
    }

    public bool IsThemeDefault()
    {
        return GetTheme() == 0;
    }

    private ThemeTemplate GetTemplate()
    {
        return ThemeTemplate.Tem(GetTheme().ToString());
    }

    public string GetActionBoardFraments()
    {
        return GetTemplate().ActionBoardFragments;
    }

    public string GetBalloonTrunk()
    {
        return GetTemplate().BalloonTrunk;
    }

    public string GetJumpBoardTrunk()
    {
        return GetTemplate().JumpBoardTrunk;
    }
}
