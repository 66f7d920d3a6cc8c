using UnityEngine;
using DG.Tweening;

public partial class Pod_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        // land comes first: Pod sizes the shadow from frame 0 up to 176 and shows the player
        // at frame 116.
        placeholder(new string[] { "land", "fly" }, new int[] { 177, 10 });
        base.init();
    }
}
