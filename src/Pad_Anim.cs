using UnityEngine;


public partial class Pad_Anim : Anim 
{
}
