public class WinCombination
{
	public int win_symbol;
}
