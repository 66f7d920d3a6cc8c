public class Studio_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        // open spans frames 0-39, holding the trigger frames 12-34 Studio adds.
        placeholder(new string[] { "open", "enter" }, new int[] { 40, 20 });
        base.init();
    }
}
