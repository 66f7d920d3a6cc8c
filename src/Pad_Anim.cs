using UnityEngine;


public partial class Pad_Anim : Anim 
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "still1", "backLegs", "land", "enter", "take off" }, new int[] { 10, 10, 20, 20, 20 });
        base.init();
    }
}
