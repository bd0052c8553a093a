/// <summary>
/// A promotion window's data, made from the server's message.
/// </summary>
public class PromotionWindowData
{
	public JSON options;

	public PromotionWindowData(JSON json)
	{
		options = json.ToJSON("options");
	}
}
