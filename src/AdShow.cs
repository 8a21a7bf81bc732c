/*
 * Shared vocabulary for an advertising and content layer: enums for where and when content may
 * show, what kind it is, and which device and connection it targets, plus the delegate signatures
 * for its lifecycle events. Nothing here runs logic. Every event delegate passes the sender, the
 * content type and the content name, so one handler shape fits clicks, closes, failures and the
 * rest.
 */
using UnityEngine;
using System;

/// <summary>
/// Each region owns one bit, so regions combine with bitwise OR; Unknown is 0, the empty set, and
/// All ORs the six bits to 63.
/// </summary>
[Serializable]
[Flags]
public enum AdShowRegion {
	Unknown = 0,
	Africa = 1 << 0,
	Asia = 1 << 1,
	Australia = 1 << 2,
	Europe = 1 << 3,
	NorthAmerica = 1 << 4,
	SouthAmerica = 1 << 5,
	All = Africa | Asia | Australia | Europe | NorthAmerica | SouthAmerica
}

[Serializable]
public enum AdShowPlacementType {
	Banner,
	Popup
}

[Serializable]
public enum AdShowBannerSize {
	Banner,
	SmartBanner,
	TabletRect,
	TabletBanner,
	TabletLeaderboard
}

[Serializable]
public enum AdShowBannerLocation {
	TopLeft,
	TopCenter,
	TopRight,
	BottomLeft,
	BottomCenter,
	BottomRight
}

[Serializable]
public enum AdShowContentType {
	None,
	Banner,
	Interstitial,
	Video,
	Popup,
	Wall,
	Link
}

public enum AdShowPlatform {
	Unknown,
	Phone,
	Tablet,
	Computer
}

[Serializable]
public enum AdShowPriorityType {
	Priority,
	Percentage
}

[Serializable]
public enum AdShowIntervalType {
	Timer,
	Counter
}

[Serializable]
public enum AdShowConnection {
	None,
	Mobile2G,
	Mobile3G,
	Mobile4G,
	Wifi,
	Any
}

// ---- Chartboost ----

public enum AdShowChartboostLocation {
	Default,
	Startup,
	HomeScreen,
	MainMenu,
	GameScreen,
	Achievements,
	Quests,
	Pause,
	LevelStart,
	LevelComplete,
	TurnComplete,
	IAPStore,
	ItemStore,
	GameOver,
	Leaderboard,
	Settings,
	Quit
}

// Events

public delegate void AdShowContentClicked(object sender, AdShowContentType type, string contentName);
public delegate void AdShowContentClosed(object sender, AdShowContentType type, string contentName);
public delegate void AdShowContentDismiss(object sender, AdShowContentType type, string contentName);
public delegate void AdShowContentFailed(object sender, AdShowContentType type, string contentName);
public delegate void AdShowContentPresented(object sender, AdShowContentType type, string contentName);
public delegate void AdShowContentReceived(object sender, AdShowContentType type, string contentName);
public delegate void AdShowContentRequested(object sender, AdShowContentType type, string contentName);
/// <summary>
/// Same shape as the other events, plus the reward amount as an int.
/// </summary>
public delegate void AdShowContentRewarded(object sender, AdShowContentType type, string contentName, int reward);
