/// <summary>
/// The message table. ConfigManager hands it its text, but no row of it is read.
/// </summary>
public class MessageTemplate
{
	public static void SetSerializeCsv(string csv)
	{
	}
}
