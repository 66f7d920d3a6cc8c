using UnityEngine;
using System.Linq.Expressions;
using System.Collections.Generic;                           // required to use lists and dictionaries

#region FRAMEWORKS
using DG.Tweening;
using TP_AI;
using static TP_ScriptableVariables.ScriptableVariables;
using TPML;
using static TPML.SaveLoad;
using LdEnum = TPML.SaveLoad.LdLib.LdEnum;
using P2T;
using P2T.Editor;
using P2T.Scripts;
using P2T.Scripts.Gear;
using P2T.Scripts.GUI;
using P2T.Scripts.Sprite;
#endregion FRAMEWORKS

#region REWIRED
using Rewired;
#endregion REWIRED

public partial class Gofu_Anim : Anim {
}
