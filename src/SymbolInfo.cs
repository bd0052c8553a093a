public class SymbolInfo
{
	public float activeTime;
}
