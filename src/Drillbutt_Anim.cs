using UnityEngine;

public partial class Drillbutt_Anim : Anim
{
    /// <summary>
    /// Empty constructor lets instances be created without arguments.
    /// </summary>
    public Drillbutt_Anim()
    {
    }

    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        // still comes first: callers start it at a random frame below animations[1].
        placeholder(new string[] { "still", "stun" }, new int[] { 10, 10 });
        base.init();
    }
}
