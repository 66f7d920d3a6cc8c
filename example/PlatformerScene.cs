// The `platformer` scene: the Spine character with the main camera following it, a ledge to hang on, a goal and
// a pit that restarts the level.
using Spine.Unity;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Scene key that the host's scene registry maps to this builder.
    /// </summary>
    public const string Platformer = "platformer";

    static void BuildPlatformer()
    {
        // The character carries the Spine renderer, 2D physics and its controller; the "Player"
        // tag set next lets other objects pick it out by tag.
        GameObject character = Kit.Make("character", typeof(SkeletonAnimation), typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(TrumpChar));
        character.tag = "Player";
        // Skeleton data is built in code rather than loaded, holding only a name and six bone
        // names, and the character's skeleton component then points at it.
        SkeletonDataAsset data = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        data.name = "trump_SkeletonData";
        data.boneNames = new[] { "root", "hip", "neck", "head", "arm_upper_far", "arm_upper_near" };
        character.GetComponent<SkeletonAnimation>().skeletonDataAsset = data;

        // The camera sits at z -10, in front of the 2D plane at z 0, and follows the character's
        // transform offset 2 right and 1 up.
        GameObject cam = Kit.Make("Main Camera", typeof(Camera), typeof(CameraFollowPlayer));
        cam.tag = "MainCamera";
        cam.transform.position = new Vector3(0f, 0f, -10f);
        cam.GetComponent<Camera>().orthographic = true;
        CameraFollowPlayer follow = cam.GetComponent<CameraFollowPlayer>();
        follow.follow = character.transform;
        follow.offsetX = 2f;
        follow.offsetY = 1f;

        GameObject ledge = Kit.Make("ledge", typeof(BoxCollider2D), typeof(LedgeHang));
        ledge.transform.position = new Vector3(6f, 3f, 0f);
        // The hang point is a child of the ledge; with the ledge unrotated and unscaled it lands
        // at world (5.5, 1.5), below and left of the ledge at (6, 3).
        Transform hang = Kit.Make(ledge.transform, "hangPoint").transform;
        hang.localPosition = new Vector3(-0.5f, -1.5f, 0f);
        LedgeHang ledgeHang = ledge.GetComponent<LedgeHang>();
        ledgeHang.playerPosition = hang;
        // LedgeHang is given the camera's follow script as well as the hang point.
        ledgeHang.mainCamera = follow;

        GameObject goal = Kit.Make("goal", typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Goal));
        goal.transform.position = new Vector3(12f, 3f, 0f);
        goal.GetComponent<SpriteRenderer>().sprite = Kit.Sprite("goal");
        goal.GetComponent<Goal>().color = Color.green;

        // The restart zone sits at (6, -8), well below the ledge, and acts as the pit.
        Kit.Make("restart", typeof(BoxCollider2D), typeof(LevelRestart)).transform.position = new Vector3(6f, -8f, 0f);
    }
}
