using UnityEngine;

/// <summary>
/// Base pickup: spawned objects are pushed outward and stop on the ground; a player touch collects
/// and destroys them. Spinner items skip both.
/// </summary>
public class Resource : MonoBehaviour
{
	public SpriteRenderer image;
	protected player player;
	protected Transform myTransform;

	public float score;
	public bool underGround;
	protected GameObject cylinder;
	public bool caught;
	public float dist;
	protected float rot; // resource angle position
	protected Vector2 defaultScale;
	protected bool stopped;
	public bool temporary;
	public static int count = 0;
	protected bool isSprite;
	public bool isConsumable;

	// animation stuff
	protected AnimController anim;
	protected float sinkSpeed = 0.03f;
	protected float flashTime = 15;

	public float jointSpeed;

	public bool onSpinner;

	public GameObject shadow;

	// Announcer stuff
	protected bool lockerSpoken;
	protected Library library;

	public bool inStudio;
	private bool dontMove;
	public virtual void Awake()
	{
		defaultScale = transform.localScale;
		jointSpeed = .05f;
		// Requires objects named "player" and "Library" in the scene when the pickup is created.
		player = GameObject.Find("player").GetComponent<player>();
		library = GameObject.Find("Library").GetComponent<Library>();

	}
	
	/// <summary>
	/// Parks the pickup kinematic above the player at half scale, until fall() restores physics.
	/// </summary>
	public void freeze()
	{
		GetComponent<Rigidbody2D>().velocity = Vector3.zero;
		GetComponent<Rigidbody2D>().isKinematic = true;
		transform.position = player.transform.position + new Vector3(0, 4, -.001f);
		transform.localScale = new Vector3(.5f, .5f, 1);

		if (isSprite)
		{
			if (image == null)
			{
				image = transform.Find("Image").GetComponent<SpriteRenderer>();
			}
			image.gameObject.layer = 0;
			gameObject.layer = 0;
		}
		dontMove = true;


	
	}
	public void fall()
	{
		GetComponent<Rigidbody2D>().isKinematic = false;
		dontMove = false;
	}
	// runs through the routine where the object is created
	public virtual void Start()
	{

		cylinder = GameObject.Find("Cylinder");
		myTransform = transform;
		// Spawns at half of the prefab scale captured in Awake.
		transform.localScale = new Vector3(.5f * defaultScale.x, .5f * defaultScale.y, 1);
		if (onSpinner)
		{
			gameObject.layer = 0;
			if (isSprite)
			{
				if (image == null)
				{
					image = transform.Find("Image").GetComponent<SpriteRenderer>();
				}
				image.gameObject.layer = 0;	// set the image
			}
		}
		else
		{
			gameObject.layer = 16;
			applyForce();
		}

		if (isSprite && image == null)
		{
			image = transform.Find("Image").GetComponent<SpriteRenderer>();
		}
	}

	
	void applyForce()
	{
		// The angle is negated and fed to Sin and Cos swapped, which yields the unit vector from
		// the origin out to this position. At (0, 5), angle = -pi/2 and direction = (-5, 0)...
		// normalized as stated; the push magnitude is 1000 to 1500.
		float angle = -Mathf.Atan2(myTransform.position.y, myTransform.position.x); // get point along the circle the resource is at
		float distance = Mathf.Sqrt((myTransform.position.x * myTransform.position.x) + (myTransform.position.y * myTransform.position.y)); // make the circle
		Vector2 direction = new Vector2(Mathf.Sin(angle) * distance, Mathf.Cos(angle) * distance); // get the opposite direction from point to circlecenter
		// At the exact origin the vector is zero and no push is applied.
		direction.Normalize();
		float speed = 1000; // add some force
		GetComponent<Rigidbody2D>().AddForce(direction * speed * UnityEngine.Random.Range(1f,1.5f));
	}

	public virtual void Update()
	{
		
	}

	
	private void OnTriggerExit2D(Collider2D other)
	{	
		if (other.gameObject.tag == "ground" && this.underGround)
		{
			this.underGround = false;				
		}
	}

	
	public void OnTriggerEnter2D(Collider2D other)
	{
		if (!onSpinner)
		{
			
			// Zeroes velocity only on the first ground contact; underGround clears in
			// OnTriggerExit2D, so re-entry stops it again.
			if (other.gameObject.tag == "ground" && !this.underGround)	// standard stop force
			{
				this.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
				this.underGround = true;
			}
			
			// caught guards against a second collect from repeated triggers before Destroy takes
			// effect at frame end.
			if (other.gameObject.tag == "Player" && !caught)
			{
				this.collected();	
			}
		}
	}
	
	
	public virtual void collected()
	{		
		caught = true;
		kill();
	}

	public void kill()
	{
		Destroy(this.gameObject);
	}
}
