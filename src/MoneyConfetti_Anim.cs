using UnityEngine;
using DG.Tweening;

public partial class MoneyConfetti_Anim : Anim
{
}
