using Com.MarchingBytes.EasyMobile.Demo;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.Analytics;

public partial class Player_Anim : Anim
{
    /// <summary>
    /// Unity does not serialize jagged arrays, so this field stays null until code assigns it.
    /// </summary>
    public float[][] armCoords;
}
