/// <summary>
/// Raised by CurveAnimator with the animation that finished.
/// </summary>
public delegate void AnimationEventHandler(object sender, CurveAnimationState state);
