/// <summary>
/// Way a swipe over the mine panel went; None while no swipe ended this frame.
/// </summary>
public enum SwipeDirection
{
    None,
    Left,
    Right
}
