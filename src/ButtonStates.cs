using UnityEngine;

/// <summary>
/// Direction of a button animation; None means no animation.
/// </summary>
public enum ButtonAnimateState {
	None,
	Forward,
	Backward
}

public enum ButtonState {
	Up,
	Down
}

public enum ButtonTrigger {
	TouchStartInside,
	TouchMovedInside
}

/// <summary>
/// TwoState jumps straight to the pressed or released pose instead of animating.
/// </summary>
public enum ButtonType {
	Animated,
	TwoState
}

/// <summary>
/// Playback state of a button animation, separate from its direction.
/// </summary>
public enum ButtonAnimationState {
	Playing,
	Paused,
	Stopped
}
