using System.Collections.Generic;

/// <summary>
/// The entries of the character list: one CItem per CharacterTemplate row, in Index order.
/// </summary>
public class ItemManager
{
    private static ItemManager sInstance = null;

    public static ItemManager Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new ItemManager();
            }
            return sInstance;
        }
    }

    /// <summary>
    /// Built from the table on each read, so it follows a table reload.
    /// </summary>
    public List<CItem> cItems
    {
        get
        {
            List<CItem> items = new List<CItem>();
            foreach (CharacterTemplate t in CharacterTemplate.Dic().Values)
            {
                items.Add(new CItem(t));
            }
            items.Sort((a, b) => a.mIndex.CompareTo(b.mIndex));
            return items;
        }
    }
}
