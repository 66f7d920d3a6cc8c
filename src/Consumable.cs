/*
 * Sprite pickup whose id chooses its sprite and joint speed through init. On collection, the money
 * id also plays a sound, spawns confetti chosen by value and shows the amount over the player
 * before the shared Resource removal.
 */
using UnityEngine;
using System;

public class Consumable : Resource
{
	public UnityEngine.Sprite[] spriteList;
	public int id;
	public int value;

	
	private int[] infoLookup;	
	public const int DRILLBUTT = 1;
	public const int MOGEY = 2;
	public const int POWER = 5;
	public const int GOFU = 7;
	public const int POUND = 8;
	public const int SUPERHERO = 9;
	public const int RUST = 14;
	public const int ODEE = 16;
	public const int WATU = 20;
	public const int CHIP = 21;
	public const int STOPWATCH = 24;
	public const int SPEED = 25;
	public const int ROCKET = 26;
	public const int MONEY = 27;
	public const int TOTAL = 16;
	public bool saveOnCollected = true;

	// runs through the routine where the object is created
	public override void Start()
	{
		// Sized 23; unset entries stay zero.
		infoLookup = new int[23];
		infoLookup[DRILLBUTT] = 6;
		infoLookup	[MOGEY] = 7;
		infoLookup[POWER] =10;
		infoLookup[GOFU] = 12;
		infoLookup[POUND] = 13;
		infoLookup[SUPERHERO] = 14;
		infoLookup[RUST] = 19;
		infoLookup[ODEE] = 2;
		infoLookup[WATU] = 1;

		isSprite = true;
		isConsumable = true;
		base.Start();
		// Reseeds Unity's global generator from the clock's millisecond part, 0 to 999, which
		// affects every later Random call.
		UnityEngine.Random.seed = System.DateTime.Now.Millisecond;
	}

	public void init(int id)
	{
		image = transform.Find("Image").GetComponent<SpriteRenderer>();
		image.material.renderQueue = (RenderQueue.resources);
		// id must be a valid index into spriteList.
		image.sprite = spriteList[id];
		this.id = id;

		jointSpeed = .025f;
		// Replaces the .05 set in Awake: ids 0 to 4 get .033, all others .025.
		if (id < 5)
		{
			jointSpeed = .033f;
		}
	}

	public override void collected()
	{

		if (id == MONEY)
		{
			GameObject.Find("GameManager").GetComponent<AudioSource>().PlayOneShot(library.moneySFX);
			GameObject playerObject = null;
			GameObject n = Instantiate(library.moneyConfetti, transform.position - new Vector3 (0, 0, .1f), transform.rotation);
			string name;

			// Amounts 1000000, 2500000 and 5000000 pick pop2 to pop4; any other value falls back
			// to pop1.
			switch (value)
			{
			case 1000000:
				{
					name = "pop2";
					break;
				}
			case 2500000:
				{
					name = "pop3";
					break;
				}
			case 5000000:
			{
				name = "pop4";
				break;
			}
			default:
			{
				name = "pop1";
				break;
			}
			
			}


			n.GetComponent<MoneyConfetti>().setAnimation(name );

			playerObject = GameObject.Find("player");
			string thing = value.ToString("n0");
			TextManager.instance.show(playerObject, thing, 3);

		}
		


		// Every id ends here, marking it caught and destroying it.
		base.collected();
	}
}
