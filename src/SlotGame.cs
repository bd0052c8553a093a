using UnityEngine;
using System.Collections.Generic;

public class SlotGame : MonoBehaviour
{
	public static SlotGame current;
	public int current_free_spin;
	public float free_spins_win;

	/// <summary>
	/// The game's symbols, indexed by symbol id.
	/// </summary>
	public List<SymbolInfo> symbols = new List<SymbolInfo>();

	void Awake()
	{
		current = this;
	}
}
