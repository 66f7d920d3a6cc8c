public class OverlayPanel_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "spin", "blink" }, new int[] { 10, 10 });
        base.init();
    }
}
