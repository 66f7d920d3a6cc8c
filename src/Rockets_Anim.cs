public class Rockets_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "appear1", "appear2", "appear3", "still1", "still2", "still3", "fly1", "fly2", "fly3" }, new int[] { 10, 10, 10, 10, 10, 10, 10, 10, 10 });
        base.init();
    }
}
