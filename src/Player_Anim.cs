using UnityEngine;
using UnityEngine.Analytics;

public partial class Player_Anim : Anim
{
    /// <summary>
    /// Unity does not serialize jagged arrays, so this field stays null until code assigns it.
    /// </summary>
    public float[][] armCoords;

    /// <summary>
    /// Placeholder for the missing art: the labels and frame counts the callers play.
    /// </summary>
    public override void init()
    {
        // Arm joint: x, y in art pixels and the angle in degrees.
        armCoords = new float[][] { new float[] { 0f, 0f, 0f } };
        // up (20-59) holds the footstep frames player adds; collect (96-159) the Nurses
        // pickup frames 100-156.
        placeholder(new string[] { "still", "up", "stun", "happy", "nurse1", "nurse2", "collect", "land", "leave", "fly" }, new int[] { 20, 40, 10, 10, 8, 8, 64, 10, 10, 10 });
        base.init();
    }
}
