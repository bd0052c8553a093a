/*
 * Assigns fixed integer identifiers to the game's event kinds: player setup, timers, button
 * clicks, reel spinning and stopping, wins, queue control, bonus and free-spin games, social
 * login, purchases, settings and popup windows. Each member before count has an explicit value,
 * running from 0 to 71 without gaps or repeats, so reordering the members leaves their numbers
 * unchanged.
 */
using UnityEngine;

public enum ESlotEvent
{
    
	/// <summary>
	/// Zero value, which is what a default-initialized ESlotEvent holds.
	/// </summary>
	none = 0,
	
	SlotEventPlayerInited 			= 1,
	
	SlotEventBonusTimerStarted		= 2,
	SlotEventBonusTimerFinished		= 3,
	SlotEventBonusCollect			= 4,
	
	SlotEventLinesClick				= 5,
	SlotEventBetClick				= 6,
	SlotEventMaxBetClick			= 7,
	SlotEventSpinClick				= 8,
	SlotEventStopClick				= 9,
	
	SlotEventLevelUp				= 10,
	
	SlotEventReceiveReels			= 11,
	SlotEventReceiveSpinResult		= 12,
	
	SlotEventSpin						= 13,
	SlotEventStop						= 14,
	
	SlotEventReelStopSingle				= 15,
	SlotEventReelStop				  	= 16,
	
	SlotEventAllReelsStop				= 17,
	
	SlotEventWin						= 18,
	
	SlotEventShowLines					= 19,
	SlotEventShowWinCombination			= 20,
	SlotEventSkipWinAnimation			= 21,
	
	QueueEventStartLoop				= 22,
	QueueEventFinishLoop			= 23,
	
	QueueEventPause					= 24,
	QueueEventResume				= 25,
	
	QueueEventEmptyEvent			= 26,
	
	
	SlotEventBigWin					= 27,
	SlotEventMegaWin				= 28,
	
	SlotEventStartBonusGame				= 29,
	SlotEventFinishBonusGame			= 30,
	
	SlotEventHighlightSymbols			= 31,
	SlotEventHighlightBigSymbolStart	= 32,
	SlotEventHighlightBigSymbolFinish	= 33,
	
	SlotEventStartFreeSpins				= 34,
	SlotEventFinishFreeSpins			= 35,
		
	SlotEventLockSpinButton				= 36,
	SlotEventCanSpin						= 37,
	SlotEventCanStop						= 38,
	SlotEventLockButtons				= 39, 
	SlotEventUnlockButtons				= 40, 
	
	SlotEventFBInited					= 41,
	SlotEventFBLoggedIn					= 42,
	SlotEventFBLoggedOut				= 43,
	SlotEventFBLoginFiled				= 44,
	SlotEventFBReceivedFriends			= 45,

	SlotEventFBButtonLoginClick			= 46,
	SlotEventFBButtonFriendsClick		= 47,
	SlotEventFBButtonGiftsClick			= 48,
	SlotEventFBButtonInviteClick		= 49,
	
	SlotEventHUDBuyButtonClick			= 50,
	SlotEventHUDSaleButtonClick			= 51,
	
	SlotEventSaleTimerStarted		= 52,
	SlotEventSaleTimerFinished		= 53,
	
	SlotEventSettingsClick			= 54,
	SlotEventSettingsSoundOn		= 55,
	SlotEventSettingsSoundOff		= 56,
	SlotEventSettingsMusicOn		= 57,
	SlotEventSettingsMusicOff		= 58,
	
	SlotEventSpinModeChanged		= 59,
	SlotEventShowPromotion			= 60,
	
	SlotEventReinitLobbyGameItem	= 61,
	
	SlotEventPriceUpdated			= 62,
	SlotEventOnPurchaseEvent		= 63,
	SlotEventNeedRefreshPrice		= 64,
	
	SlotEventPlayerReinited			= 65,

	SlotEventShowFreeSpinsWin	= 66,
	SlotEventShowLevelUpWin		= 67,
	SlotEventShowGameAvailableWin = 68,
	SlotEventShowRateUsWin      = 69,
	SlotEventShiftReel          = 70,
	SlotEventLockReels			= 71,

	/// <summary>
	/// Has no explicit value, so it takes 72, one more than the member before it, which equals the
	/// number of members above it while the values stay contiguous from 0. Adding a member above it
	/// moves count to one past that member's value, so any gap in the numbering breaks this match.
	/// </summary>
	count
}
