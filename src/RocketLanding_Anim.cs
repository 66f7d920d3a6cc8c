public class RocketLanding_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        // take off spans frames 30-69, holding the launch trigger LandingRocket adds at 59.
        placeholder(new string[] { "still1", "enter", "take off", "fly", "eject", "flyEmpty" }, new int[] { 10, 20, 40, 10, 10, 10 });
        base.init();
    }
}
