using UnityEngine;

/// <summary>
/// Direction of a button animation; None means no animation.
/// </summary>
public enum ButtonAnimateState {
	None,
	Forward,
	Backward
}

/// <summary>
/// Playback state of a button animation, separate from its direction.
/// </summary>
public enum ButtonAnimationState {
	Playing,
	Paused,
	Stopped
}
