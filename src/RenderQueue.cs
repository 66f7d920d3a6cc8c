/*
 * Shared render queue numbers, one static per drawing group, such as resources, which
 * Consumable.init assigns to its sprite material. All start at -1, which Unity's material
 * renderQueue treats as using the shader's own queue, so a group keeps its default order until
 * another value is stored.
 */
using UnityEngine;

public class RenderQueue : MonoBehaviour
{
    public static int stars = -1;
    public static int cylinder = -1;
    public static int core = -1;
    public static int planet = -1;
    public static int foreground = -1;
    public static int shadow = -1;
    public static int trees = -1;
    public static int sky = -1;
    public static int planet1 = -1;
    public static int planet2 = -1;
    public static int planet3 = -1;
    public static int planet4 = -1;
    public static int planet5 = -1;
    public static int planet6 = -1;
    public static int planet7 = -1;
    public static int backRow = -1;
    public static int frontRow = -1;
    public static int poundHammers = -1;
    public static int projectiles = -1;
    public static int locker = -1;
    public static int aiDroids = -1;
    public static int playerDroids = -1;
    public static int player = -1;
    public static int hiveBot = -1;
    public static int spinner = -1;
    public static int resources = -1;
    public static int spinnerArrow = -1;
}
