/*
 * Animates one of three boss characters chosen by bossNum. When clicked, it plays a stun clip with
 * its sound and reports ShaftManagerSetOn to a registered handler. Until Start has created anim, a
 * click skips the stun and only reports the result.
 */
using UnityEngine;

public class ShaftManagerController : MonoBehaviour {
    public enum Result
    {
        ShaftManagerSetOn
    }

    public delegate bool ShaftManagerHandler(Result result);

    public int bossNum;

    private AnimController anim;
    private ShaftManagerHandler handler;

    public void SetShaftManagerHandler(ShaftManagerHandler handler)
    {
        this.handler = handler;
    }

    public void EnableShaftManager(bool enable) {
    }



    private void SetResult(Result result)
    {
        if (handler != null)
        {
            // The handler's bool return value is ignored here.
            handler(result);
        }
    } 

    void Start () {
        // 0 and 1 select specific sets; any other value, including negative ones, falls through to
        // madichin.
        if (bossNum == 0) {
            anim = new AnimController(AnimManager.instance.watu, GetComponent<MeshFilter> (), 15);
        } else if (bossNum == 1) {
            anim = new AnimController(AnimManager.instance.itce, GetComponent<MeshFilter> (), 15);
        } else {
            anim = new AnimController(AnimManager.instance.madichin, GetComponent<MeshFilter> (), 15);
        }
        // Random.Range on ints excludes its upper bound, so r runs from 1 to one less than
        // animations[1].
        var r = Random.Range(1, anim.anim.animations [1]);
        anim.setAnimation("still", "loop", r);
        transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,-10);
    }

    // Update is called once per frame
    void Update() {
        anim.animate(-1);
    }

    public void PlayStunAnimation() {
        if (anim == null)
            return;
        
        GetComponent<AudioSource>().Play();
        anim.setAnimation("stun", "still");
    }

    void OnMouseDown()
    {
        PlayStunAnimation();
        SetResult(Result.ShaftManagerSetOn);
    }
}
