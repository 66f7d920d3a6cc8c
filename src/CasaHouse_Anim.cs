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
	
}
