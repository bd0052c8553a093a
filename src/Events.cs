/*
 * Message types that each carry a playingTime, which is 4 seconds unless a constructor sets
 * another value, plus a payload. Most payloads are read from the "options" part of a JSON event,
 * while others are passed in directly. Several constructors also read SlotGame.current, so that
 * game must exist before those messages are built. For example, free-spin totals come from it,
 * symbol ids are resolved through its symbols table, and symbol active times are looked up there.
 */
using System.Linq;

public class EventMessage {
	/// <summary>
	/// Subclasses that do not assign playingTime, such as MessageAnticipation and MessageStop, keep
	/// this 4-second default.
	/// </summary>
	public float playingTime = 4f;
}

public class MessageAnticipation : EventMessage
{
}

public class MessageEmpty : EventMessage
{
	public MessageEmpty(float play_time)
	{
		playingTime = play_time;
	}
}

public class MessageFinishBonusGame : EventMessage
{
	public int selected_id = -1;

	public MessageFinishBonusGame(int id)
	{
		selected_id = id;
	}
}

public class MessageFreeSpinsResult : EventMessage
{
	public int spinsCount;
	public float spinsWin;
	public bool hide_result;

	public MessageFreeSpinsResult(JSON json)
	{
		playingTime = 0.1f;
		spinsCount = SlotGame.current.current_free_spin;
		spinsWin = SlotGame.current.free_spins_win;

		JSON options = json.ToJSON("options");
		// The "hide" flag is optional; without it hide_result starts false and is decided below.
		if(options.fields.ContainsKey("hide"))
		{
			hide_result = options.ToBoolean("hide");
		}

		// The result is hidden when the flag asked for it or when nothing was won. For example, no
		// flag and a win of 0 gives true, while "hide": false and a win of 150 gives false.
		hide_result = hide_result ? true : SlotGame.current.free_spins_win == 0;
	}
}

public class MessageHightLightBigSymbols : EventMessage
{
	private int[][] win_symbols;
	public int width;
	public int symbol_id = -1;
	public int startReelId;

	public MessageHightLightBigSymbols(JSON json)
	{
		JSON options = json.ToJSON("options");
		win_symbols = options.ToArray<int[]>("pos");

		// startReelId is the index of the first reel with any highlighted position. For example,
		// pos [[],[],[1,2]] gives 2. If every reel is empty it stays 0.
		for (int i = 0; i < win_symbols.Length; i++)
		{
			if(win_symbols[i].Length > 0){
				startReelId = i;
				break;
			}
		}
		symbol_id = options.ToInt ("symbol_id");
		width = options.ToInt ("width");
		// The message lasts as long as the big animation for this symbol rather than a fixed time.
		playingTime = BigAnimationController.GetAnimationTime (symbol_id);
	}

}

public class MessageHightLightSymbols : EventMessage
{
	public int[][] win_symbols;
	public float hightLightTime = 5f;
	public int symbol_id;

	public MessageHightLightSymbols(JSON json)
	{
		playingTime = 2f;
		JSON options = json.ToJSON("options");
		win_symbols = options.ToArray<int[]>("pos");
		symbol_id = options.ToInt("symbol_id");
	}
}

public class MessageInitReels : EventMessage
{
	public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SymbolInfo>> reels;
	public int[] start_positions;
}

public class MessageLockReels : EventMessage
{
	public System.Collections.Generic.List<int> lockedReels = new System.Collections.Generic.List<int>();
	public MessageLockReels(JSON json)
	{
		playingTime = 0f;
		JSON options = json.ToJSON ("options");
		int[] reels = options.ToArray<int> ("ids");
		// The ids array replaces the empty list set by the field initializer.
		lockedReels = reels.ToList<int>();
	}
}

public class MessageShiftReel : EventMessage
{
	public int reel_id = -1;
	public System.Collections.Generic.List<SymbolInfo> symbols = new System.Collections.Generic.List<SymbolInfo>();
	public int direction = 1;

	public MessageShiftReel(JSON json)
	{
		playingTime = 1f;
		JSON options = json.ToJSON("options");
		int[] symbols_id = options.ToArray<int>("symbols_id");
		reel_id = options.ToInt("id");
		direction = options.ToInt("direction");
		symbols = new System.Collections.Generic.List<SymbolInfo> ();
		// Each id indexes SlotGame.current.symbols in order, so the list keeps the order of
		// symbols_id.
		for (int i = 0; i < symbols_id.Length; i++)
		{
			symbols.Add (SlotGame.current.symbols[symbols_id [i]]);
		}
	}
}

public class MessageShowLines : EventMessage
{
	public int[] lines = new int[0];

	/// <summary>
	/// With params, a call such as new MessageShowLines(1, 3) gets the fixed 1.6-second duration.
	/// The overload below lets the caller choose the duration.
	/// </summary>
	public MessageShowLines(params int[] lines)
	{
		this.lines = lines;
		playingTime = 1.6f;
	}

	public MessageShowLines(int[] lines, float time)
	{
		this.lines = lines;
		playingTime = time;
	}
}

public class MessageShowPromotion : EventMessage
{
	public PromotionWindowData pwd;

	public MessageShowPromotion(JSON json)
	{
		pwd = new PromotionWindowData (json);
	}
}

public class MessageSpin : EventMessage
{
	public System.Collections.Generic.List<int> reels = new System.Collections.Generic.List<int>();

	public MessageSpin(params int[] ids)
	{
		for (int i = 0; i < ids.Length; i++)
		{
			reels.Add(ids[i]);
		}
	}
}

public class MessageStartFreeSpins : EventMessage
{
	public int free_spins_count;

	public MessageStartFreeSpins(JSON json)
	{
		// Here "options" holds the spin count itself as an integer, not a nested object.
		free_spins_count = json.ToInt("options");
		playingTime = 3f;
	}
}

public class MessageStop : EventMessage
{
	public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SymbolInfo>> reels = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<SymbolInfo>>();
	public bool skipDelayOnStop;

	public void AddReel(int id, System.Collections.Generic.List<SymbolInfo> symbols)
	{
		// When a reel id is added twice, the first symbol list is kept and the later one is
		// ignored.
		if (!reels.ContainsKey (id))
		{
			reels.Add(id, symbols);
		}
	}
}

public class MessageStopReel : EventMessage
{
	public UIReel reel;

	public MessageStopReel(UIReel reel)
	{
		this.reel = reel;
	}
}

public class MessageWinCombination : EventMessage
{
	public WinCombination combination;

	public MessageWinCombination(WinCombination combination)
	{
		this.combination = combination;
		playingTime = 2f;
		// This overwrites the 2-second value above, so the duration always comes from the winning
		// symbol's activeTime.
		playingTime = SlotGame.current.symbols [combination.win_symbol].activeTime;
	}
}
