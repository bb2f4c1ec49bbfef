using System.Globalization;

public static class KMHelper
{
    /// <summary>
    /// Short money label: below 1000 as it is, then K for thousands and M for millions with at
    /// most one decimal, cut rather than rounded (1500 gives "1.5K", 2000 "2K", 999999 "999.9K").
    /// </summary>
    public static string KM(int value)
    {
        if (value < 1000)
        {
            return value.ToString();
        }
        if (value < 1000000)
        {
            return (value / 100 / 10f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        }
        return (value / 100000 / 10f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
    }
}
