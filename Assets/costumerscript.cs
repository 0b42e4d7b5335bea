/*
 * Drives one seated customer through ordering, short-lived speech-bubble prefabs above its head,
 * complaining, leaving and being served. setorder picks a flavor and takes the next slot in the
 * tanbacoo order queue; getorder scores a serve and starts a 50 s stay, after which the customer
 * removes itself. Update runs the timers: each bubble is destroyed timeoffset seconds after it
 * appears, and a bubble raised with destroyobj set makes the customer leave on that timeout,
 * costing a life and 100 points and freeing its seat and queue slot. orderpositionbynumber keeps
 * the remaining slots contiguous.
 */
using UnityEngine;

public class costumerscript : MonoBehaviour {
	private score gamescore;
	public GameObject dosib;
	public GameObject dosibalbalo;
	public GameObject holonana;
	public GameObject limonana;
	public GameObject adams;
	public GameObject blobery;
	public GameObject porteghalnana;

	public GameObject shekayat;
	public GameObject raftan;
	public GameObject omlet;
	public GameObject disy;
	public GameObject nimro;

	public GameObject zarfomlet;
	public GameObject zarfdisy;
	public GameObject zarfnimro;
	private GameObject player;


	private float zarftime;

	/// <summary>
	/// Vertical distance above the customer's position at which bubbles are placed.
	/// </summary>
	public float offset;
	private float dishtime;
	private float ghelyantime;
	private float creationtime;
	
	private float instanttime;
	private float firsttimeorder;
	private float complaintime;
	

	private tanbacoo tanbacooorder;
	private costumer cameracostumerscript;


	/// <summary>
	/// Seconds after ordering before the complaint bubble appears.
	/// </summary>
	public float delayorder=70;
	/// <summary>
	/// Seconds between the complaint bubble and the leaving bubble.
	/// </summary>
	public  float complaindelay=50;

	/// <summary>
	/// Lifetime in seconds of every bubble before Update destroys it.
	/// </summary>
	public float timeoffset=2.6f;

	/// <summary>
	/// Seconds after creation at which an unserved customer gets the leaving bubble, once.
	/// </summary>
	private float creationdelay=120;

	public bool right_to_get;

	public bool righttoorder=true;
	private bool creatdel=true;

	public bool righttogotodie;
	public bool righttohavedish;

	public bool theoneguy;

	private bool havedishorder;
	private bool havedish;
	private bool haveghelyan;

	public bool ashpaz;
	private bool destroyobj;
	private bool complian;
	private bool haveinstant;
	private bool instanrotate;

	public bool haveaorder;
	private bool righttogo;

	/// <summary>
	/// Seat index set by the costumer spawner; used to clear the matching box_seats or lam_seats
	/// flag on leaving.
	/// </summary>
	public int seatspositin;
	private touch touchscript;

	public GameObject zarfinstance; 





	private GameObject instancedPrefab;

	public GameObject[] costumers;

	public GameObject[] flavor;
	/// <summary>
	/// Index into flavor and also into tanbacoo.allflavor; the first six entries of both are in the
	/// same order.
	/// </summary>
	public int currentorder;
	/// <summary>
	/// This customer's slot in the tanbacoo order queue, meaningful while haveaorder is true.
	/// </summary>
	public int positionorder;
	// Use this for initialization
	void  Start () {
		gamescore = GameObject.Find("score").GetComponent<score>();
		player = GameObject.Find("charactor");
		cameracostumerscript=Camera.main.GetComponent<costumer>();
		tanbacooorder = GameObject.Find("more").GetComponent<tanbacoo> ();
		touchscript = Camera.main.GetComponent<touch> ();
		creationtime = Time.time;


		
		flavor= new GameObject[]{dosib,dosibalbalo,holonana,limonana,adams,blobery,omlet,disy,nimro};
		// Customers whose object has one of these four clone names count as box-seated: their
		// bubbles are turned 180 degrees and leaving clears box_seats instead of lam_seats.
		if (gameObject.name == "1-box(Clone)" || gameObject.name == "2-box(Clone)" ||gameObject.name == "3-box(Clone)" || gameObject.name == "4-box(Clone)") {
			instanrotate=true;
				}
		else{
			instanrotate=false;
		}


	}
	

	/// <summary>
	/// Closes the gap left when queue slot number is freed: every ordering customer in a higher
	/// slot moves down one. Example: with slots 0, 1 and 2 and slot 1 freed, the third customer
	/// moves to 1.
	/// </summary>
	public void  orderpositionbynumber (int number) {
		costumers=GameObject.FindGameObjectsWithTag("costumer");
		for(int a=0;a<costumers.Length;a++){
			if(costumers[a].GetComponent<costumerscript>().positionorder>number && costumers[a].GetComponent<costumerscript>().haveaorder){
				costumers[a].GetComponent<costumerscript>().positionorder--;
			}
		}

	}
	public void  destroy () {
		Destroy (zarfinstance);
	}
	/// <summary>
	/// The first branch runs only for a customer without an order, within 65 s of creation; it
	/// replaces any bubble with the chosen flavor's bubble and claims a queue slot. Otherwise,
	/// while righttoorder holds, it just shows the current order's bubble again, restarting its
	/// timeoffset lifetime.
	/// </summary>
	public void  setorder () {
		if (haveaorder == false &&  Time.time < creationtime+65 && righttoorder==true && ashpaz==false) {
						if (instancedPrefab != null) {
								haveinstant = false;
								Destroy (instancedPrefab);
						}
			Random.seed=(int)Time.time;
						// Gives 0 to 5, so only the first six flavors, the ones with queue
						// textures in tanbacoo, are ordered.
						currentorder = Random.Range (0, 6);
						if (currentorder <= 5) {

								instancedPrefab = Instantiate (flavor [currentorder], new Vector2 (transform.position.x, transform.position.y + offset), transform.rotation) as GameObject;
				if(instanrotate){
					instancedPrefab.transform.Rotate(0,180,0);
				}
								instanttime = Time.time;
								firsttimeorder = Time.time;
								complian = true;
								haveinstant = true;
								haveaorder = true;
								// Takes the next free slot and advances the shared counter;
								// totanbacoo2 fills the queue display from these slots.
								positionorder = tanbacooorder.orderposition;
								tanbacooorder.orderposition++;
						} else {
								ashpaz = true;
								instancedPrefab = Instantiate (flavor [currentorder], new Vector2 (transform.position.x, transform.position.y + offset), transform.rotation) as GameObject;
								instanttime = Time.time;
								firsttimeorder = Time.time;
								complian = true;
								haveinstant = true;
				if(instanrotate){
					instancedPrefab.transform.Rotate(0,180,0);
				}
						
						}
				} 
		else if (righttoorder == true) {
						if (instancedPrefab != null) {
								haveinstant = false;
								Destroy (instancedPrefab);
						}
						haveinstant = true;
						instanttime = Time.time;
						instancedPrefab = Instantiate (flavor [currentorder], new Vector2 (transform.position.x, transform.position.y + offset), transform.rotation) as GameObject;
			if(instanrotate){
				instancedPrefab.transform.Rotate(0,180,0);
			}
				}

}
	
	/// <summary>
	/// A serve with right_to_get set adds 100 points; otherwise it costs 20 points and nothing else
	/// changes.
	/// </summary>
	public void  getorder () {
		if (right_to_get) {
			gamescore.a+=100;
			// Each audio source is switched off and on so that, if set to play on awake, it plays
			// again from the start.
			GameObject.Find("4").GetComponent<AudioSource>().enabled=false;
			GameObject.Find("4").GetComponent<AudioSource>().enabled=true;
			GameObject.Find("dakhl1").GetComponent<AudioSource>().enabled=false;
			GameObject.Find("dakhl1").GetComponent<AudioSource>().enabled=true;
			GameObject.Find("dakhl2").GetComponent<AudioSource>().enabled=false;
			GameObject.Find("dakhl2").GetComponent<AudioSource>().enabled=true;
			GameObject.Find("dakhl3").GetComponent<AudioSource>().enabled=false;
			GameObject.Find("dakhl3").GetComponent<AudioSource>().enabled=true;
			GameObject.Find("dakhl4").GetComponent<AudioSource>().enabled=false;
			GameObject.Find("dakhl4").GetComponent<AudioSource>().enabled=true;
			ghelyantime=Time.time;
			haveghelyan=true;
			GetComponent<Animator>().SetBool("ghelyan",true);
			player.GetComponent<Animator>().SetBool("idelghelyan",false);
			touchscript.setidel();
			touchscript.haveghelyan=false;
			// Clearing haveaorder stops the complaint timers, and disabling the collider keeps the
			// customer from being served twice.
			haveaorder=false;
			GetComponent<BoxCollider>().enabled=false;
		}
		else{
			gamescore.a-=20;
		}
	}
	// Update is called once per frame
	void Update () {
	// Served customer: any bubble is removed every frame, and 50 s after the serve the seat flag
	// and seatscount are released and the object destroys itself.
	if (haveghelyan==true) {
				haveinstant=false;
				if(instancedPrefab!=null){
					haveinstant=false;
					Destroy (instancedPrefab);
				}

				if(Time.time>ghelyantime+50){
					haveghelyan=false;
					haveinstant=false;
					Destroy (instancedPrefab);
					if(instanrotate){
						cameracostumerscript.box_seats[seatspositin]=false;
					}
					else{
						cameracostumerscript.lam_seats[seatspositin]=false;
					}
					cameracostumerscript.seatscount--;
					Destroy(gameObject);
				}
		}

		// Runs once, creationdelay seconds after creation, unless served: shows the leaving bubble
		// and arms destroyobj, so the customer leaves when that bubble expires timeoffset seconds
		// later.
		if (Time.time > creationtime + creationdelay && creatdel == true && haveghelyan == false) {
						if (instancedPrefab != null) {
								haveinstant = false;
								Destroy (instancedPrefab);
						}
						creatdel = false;
						destroyobj = true;
						haveinstant = true;
						instanttime = Time.time;
						instancedPrefab = Instantiate (raftan, new Vector2 (transform.position.x, transform.position.y + offset), transform.rotation) as GameObject;
				if(instanrotate){
					instancedPrefab.transform.Rotate(0,180,0);
				}
				}
		// Bubble timeout; only a bubble raised with destroyobj set makes the customer leave,
		// others just disappear.
		if (haveinstant == true && Time.time > instanttime + timeoffset && haveghelyan==false) {
						haveinstant = false;
						Destroy (instancedPrefab);
						if (destroyobj == true) {
								gamescore.lives--;
								gamescore.a -= 100;
								destroyobj = false;
								// Removes the order from the queue: its slot and the last used
								// slot are cleared, the count drops and later customers shift
								// down, then totanbacoo2 rewrites the remaining slots. Example:
								// orders in slots 0 to 2 and slot 1 leaves: slots 1 and 2 are
								// cleared and the customer from slot 2 is rewritten into slot 1.
								if(haveaorder==true){
									tanbacooorder.flavororder[positionorder]=null;
									tanbacooorder.flavororder[tanbacooorder.orderposition-1]=null;
									tanbacooorder.orderposition--;
									orderpositionbynumber(positionorder);
								}
				// For a customer flagged theoneguy while touch.haveghelyan is set, the player's
				// walkghelyoun and idelghelyan animator flags are cleared and touch is returned to
				// idle.
				if(theoneguy==true && touchscript.haveghelyan==true){
					player.GetComponent<Animator>().SetBool("walkghelyoun",false);
					player.GetComponent<Animator>().SetBool("idelghelyan",false);

					touchscript.setidel();
					touchscript.haveghelyan=false;
				}
				if(instanrotate==true){
					cameracostumerscript.box_seats[seatspositin]=false;
				}
				else{
					cameracostumerscript.lam_seats[seatspositin]=false;
				}
				haveaorder=false;
				cameracostumerscript.seatscount--;
				// Resets the touch script's customer state if it had this customer selected.
				if(touchscript.chachedcostumer==gameObject){
					touchscript.haveacostumer=false;
					touchscript.setidel();
				}
								Destroy (gameObject);
						}
				
				}
				
		
	
		// Delayorder seconds after ordering, the complaint bubble appears once and costs 20
		// points; complaindelay seconds later the leaving bubble is armed. Example with defaults:
		// ordering 10 s after creation gives a complaint at 80 s, but the 120 s creationdelay rule
		// sends an unserved customer away at about 122.6 s, before the 130 s leaving bubble.
		if (haveaorder == true || ashpaz == true) {
						if (Time.time > firsttimeorder + delayorder && complian == true) {
								if (instancedPrefab != null) {
										haveinstant = false;
										Destroy (instancedPrefab);
								}
								righttogo = true;
								complian = false;
								haveinstant = true;
								complaintime = Time.time;
								instanttime = Time.time;
								instancedPrefab = Instantiate (shekayat, new Vector2 (transform.position.x, transform.position.y + offset), transform.rotation) as GameObject;
								gamescore.a -= 20;
					if(instanrotate){
						instancedPrefab.transform.Rotate(0,180,0);
					}
					
						}
				if (Time.time > complaintime + complaindelay && righttogo == true) {
						if (instancedPrefab != null) {
								haveinstant = false;
								Destroy (instancedPrefab);
						}
						righttogo = false;
						destroyobj = true;
						haveinstant = true;
						instanttime = Time.time;
						instancedPrefab = Instantiate (raftan, new Vector2 (transform.position.x, transform.position.y + offset), transform.rotation) as GameObject;
					if(instanrotate){
						instancedPrefab.transform.Rotate(0,180,0);
					}

				}
			

		}
	
	}
	

}
