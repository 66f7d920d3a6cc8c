using UnityEngine;
using DG.Tweening;

public partial class Pod_Anim : Anim
{
}
