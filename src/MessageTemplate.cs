/// <summary>
/// The message table. Its text is only kept: no row of it is read.
/// </summary>
public class MessageTemplate
{
	protected static string sCSV = "";

	public static void SetSerializeCsv(string csv)
	{
		sCSV = csv;
	}
}
