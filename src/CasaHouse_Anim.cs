using UnityEngine;
using UnityEngine.UI;

public partial class CasaHouse_Anim : Anim
{
	
	/// <summary>
	/// Empty constructor; all behaviour comes from the Anim base class.
	/// </summary>
	public CasaHouse_Anim() 
	{
	}

	/// <summary>
	/// Placeholder for the missing art: the labels and frame counts the callers play.
	/// </summary>
	public override void init()
	{
		placeholder(new string[] { "still" }, new int[] { 10 });
		base.init();
	}
	
}
