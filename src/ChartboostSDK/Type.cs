using UnityEngine;

using System;
using UnityEngine.UI;

/// <summary>
/// Unity stores serialized enum fields as integers, so changing these values alters saved data.
/// </summary>
[System.Serializable]
public enum MotionType {
	WalkCycle		= 0,
	Grounded		= 1,
}
public enum Place {				// Left,Right,Top,Down,Center
	Left		= 0,
	Right		= 1,
	Top			= 2,
	Down		= 3,
	Center		= 4,	
}
public enum Alignment {
	None		= 0,
	LeftTop		= 1,
	RightTop	= 2,
	LeftBot		= 3,
	RightBot	= 4,
	MiddleTop	= 5,
	MiddleBot	= 6
}
public enum TouchPosition {
	Top				= 0,
	Middle			= 1,
	Bottom			= 2,
	TopLeft 		= 3,
	TopRight		= 4,
	MiddleLeft		= 5,
	MiddleRight		= 6,	
	BottomLeft		= 7,
	BottomRight		= 8,
	FullScreen		= 9
}
public enum LegCyclePhase {		// Walk Cycle Phase
	/// <summary>
	/// Lift, Flight and Land take 1, 2 and 3 from their order, so inserting a member renumbers
	/// them.
	/// </summary>
	Stance	= 0, Lift, Flight, Land
}

namespace ChartboostSDK {
public enum CBImpressionError{
    Internal = 0,
    InternetUnavailable = 1,
    TooManyConnections = 2,
    WrongOrientation = 3,
    FirstSessionInterstitialsDisabled = 4,
    NetworkFailure = 5,
    NoAdFound = 6,
    /// <summary>
    /// The numbering skips 7. Keep each explicit value when adding members.
    /// </summary>
    ImpressionAlreadyVisible = 8,
    NoHostActivity = 9,
    UserCancellation = 10,
    InvalidLocation = 11,
    VideoUnAvailable = 12,
    VideoIdMissing = 13,
    ErrorPlayingVideo = 14,
    InvalidResponse = 15,
    AssetsDownloadFailure = 16,
    ErrorCreatingView = 17,
    ErrorDisplayingView = 18,
}

public enum CBLevelType{
    /// <summary>
    /// This starts at 1, so a default-initialized field of this type matches no member.
    /// </summary>
    HIGHEST_LEVEL_REACHED = 1,
	CURRENT_AREA = 2,
	CHARACTER_LEVEL = 3,
	OTHER_SEQUENTIAL = 4,
	OTHER_NONSEQUENTIAL = 5,
}

public enum CBStatusBarBehavior{
	Ignore = 0,
	RespectButtons = 1,
	Respect = 2,
}
}

namespace AnimationOrTween {
/// <summary>
/// Whether the animation is currently playing forward, backwards, or is disabled.
/// </summary>

public enum Direction
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// Action to take when reaching the end of the tween group.
/// </summary>

public enum DisableCondition
{
	DisableAfterReverse = -1,
	DoNotDisable = 0,
	DisableAfterForward = 1,
}

/// <summary>
/// Action taken when a 'tweener' gets enabled.
/// </summary>

public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
}

/// <summary>
/// Trigger conditions.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// Values follow declaration order, so reordering changes the number each trigger holds.
	/// </summary>
	OnClick,
	OnHover,
	OnPress,
	OnHoverTrue,
	OnHoverFalse,
	OnPressTrue,
	OnPressFalse,
	OnActivate,
	OnActivateTrue,
	OnActivateFalse,
	OnDoubleClick,
	OnSelect,
	OnSelectTrue,
	OnSelectFalse,
}
}

/// <summary>
/// The casthit struct.
/// </summary>
struct casthit
{
    /// <summary>
    /// The index.
    /// </summary>
    public int index;
    /// <summary>
    /// The distance.
    /// </summary>
    public float distance;
    /// <summary>
    /// The name.
    /// </summary>
    public string name;
}
