using UnityEngine;

/// <summary>
/// The level timer's component, on the main camera. Only collisiondetector.pickdrop enables it and
/// nothing starts pickdrop, so it stays empty, like FeedbackButton.
/// </summary>
public class TimeController : MonoBehaviour {
}
