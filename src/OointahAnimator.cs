/*
 * Picks a shared animation from AnimManager by the chosen type, wraps it with this object's
 * MeshFilter in an AnimController, and advances that controller every frame.
 */
using UnityEngine;

public class OointahAnimator : MonoBehaviour
{
	public enum animationType
	{
		bronzeCoin,
		silverCoin,
		goldCoin,
		electricity
	}

	public OointahAnimator.animationType type;

	private AnimController anim;

	private Anim animation;

	public bool animatedOnPause = false;

	public int fps = 15;

    private void Start()
	{
		switch (this.type)
		{
		case OointahAnimator.animationType.bronzeCoin:
			this.animation = AnimManager.instance.bronzeCoin;
			break;
		case OointahAnimator.animationType.silverCoin:
			this.animation = AnimManager.instance.silverCoin;
			break;
		case OointahAnimator.animationType.goldCoin:
			this.animation = AnimManager.instance.goldCoin;
			break;
		case OointahAnimator.animationType.electricity:
			this.animation = AnimManager.instance.bolt;
			break;
		}
		// fps is read only here, so changing it after Start has no effect.
		this.anim = new AnimController(this.animation, base.GetComponent<MeshFilter>(), this.fps);
		// Electricity animates during pause whatever animatedOnPause says.
		if (this.type == OointahAnimator.animationType.electricity)
		{
			this.anim.animateOnPause = true;
		}
		if (this.animatedOnPause)
		{
			this.anim.animateOnPause = true;
		}
		this.anim.animate(-1f);
	}

    private void Update()
	{
		// Runs Start again if the controller is missing, so the call below has one to advance.
		if (this.anim == null)
		{
			this.Start();
		}
		this.anim.animate(-1f);
	}
}
