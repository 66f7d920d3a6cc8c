using UnityEngine;
public partial class Hanger_Anim : Anim{

	/// <summary>
	/// Empty public constructor; all behaviour comes from the Anim base class.
	/// </summary>
	public Hanger_Anim(){

	}
}
