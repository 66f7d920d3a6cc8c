using UnityEngine;
using System.Linq.Expressions;
using System.Collections.Generic;                           // required to use lists and dictionaries

#region FRAMEWORKS
using DG.Tweening;
#endregion FRAMEWORKS

#region REWIRED
using Rewired;
#endregion REWIRED

public partial class Gofu_Anim : Anim {
    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        placeholder(new string[] { "still1", "shield" }, new int[] { 10, 10 });
        base.init();
    }
}
