using UnityEngine;

public partial class Logo_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "still", "bg" }, new int[] { 30, 30 });
        base.init();
    }
}
