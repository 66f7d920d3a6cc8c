using UnityEngine;

public partial class Harvester_Anim : Anim
{
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "drill1", "drill2", "drill3" }, new int[] { 10, 10, 10 });
        base.init();
    }
}
