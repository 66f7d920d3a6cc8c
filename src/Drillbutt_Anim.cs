using UnityEngine;

public partial class Drillbutt_Anim : Anim
{
    /// <summary>
    /// Empty constructor lets instances be created without arguments.
    /// </summary>
    public Drillbutt_Anim()
    {
    }
}
