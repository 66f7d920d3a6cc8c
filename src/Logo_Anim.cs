using UnityEngine;

public partial class Logo_Anim : Anim
{
}
