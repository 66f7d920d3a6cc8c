using UnityEngine;

/// <summary>
/// Base of the robot and the buildings on the planet: finds the Library, gives the unit its shadow,
/// holds its frame animation and its angle around the planet centre.
/// </summary>
public class Unit : MonoBehaviour
{
    public GameManager manager;
    public Library library;
    public AnimController anim;
    public MeshFilter filter;
    public GameObject shadow;
    public bool visible;
    public bool isPlayer;
    public bool isBuilding;
    // Angle of the unit's position around the world origin, in radians.
    public float myRadians;

    public virtual void Awake()
    {
        library = GameObject.Find("Library").GetComponent<Library>();
    }

    public virtual void Start()
    {
        if (!shadow)
        {
            shadow = Instantiate(library.shadow, transform.position, transform.rotation);
            shadow.transform.parent = transform;
        }
        myRadians = Mathf.Atan2(transform.position.y, transform.position.x);
    }
}
