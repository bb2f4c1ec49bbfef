/// <summary>
/// One entry of the character list: the character a cell shows.
/// </summary>
public class CItem
{
    public int mIndex;

    public CharacterTemplate mTemplate;

    public CItem(CharacterTemplate template)
    {
        mTemplate = template;
        mIndex = template.Index;
    }
}
