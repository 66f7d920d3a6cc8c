using UnityEngine;
using DG.Tweening;

public partial class MoneyConfetti_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "pop1", "pop2", "pop3", "pop4" }, new int[] { 20, 20, 20, 20 });
        base.init();
    }
}
