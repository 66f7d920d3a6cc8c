using UnityEngine;
public partial class Hanger_Anim : Anim{

	/// <summary>
	/// Empty public constructor; all behaviour comes from the Anim base class.
	/// </summary>
	public Hanger_Anim(){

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
