using UnityEngine;

public partial class Harvester_Anim : Anim
{
}
