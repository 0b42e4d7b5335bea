/*
 * Runs a touch-driven Unity game from one component: a paused menu state, and a play state with
 * camera navigation, item dragging and player walking. Update branches on freez. While freez is
 * true, it stops time, mutes play audio and handles menu buttons by collider name. Once start-on
 * clears it, the first touch raycasts into the scene to pick a costumer, a camera arrow, the
 * kharid or more buttons, or empty ground. Drags are allowed only while the player stands on the
 * exact kitchen spot, and a drop inside a fixed rectangle is matched against
 * moreorless.flavororder[0], completing an order through sort(). Camera moves are queued by
 * StartLerping and carried out in FixedUpdate, while walking pushes the player with AddForce every
 * frame until it passes its target.
 */
using UnityEngine;

public class touch : MonoBehaviour
{
	private int i;
	/// <summary>
	/// The lives field drives the game-over branch, and the a field is the balance that kharid
	/// spends and wrong drops reduce.
	/// </summary>
	private score scores;
	private float instanttime;
	
	public float maxSpeed = 5f;
	
	private Animator anim;
	
    /// <summary>
    /// When false, a kitchen-side tap no longer snaps the player to the kitchen spot; the player
    /// walks there with the force-based walk instead.
    /// </summary>
    public bool idel_is_running = true;
	/// <summary>
	/// Starts true, so the menu branch of Update runs first. start-on clears it and a tap on pause
	/// sets it again.
	/// </summary>
	public bool freez = true;
	
	/// <summary>
	/// Tracks the sign of player's localScale.x. It must change only through Flip, or the facing
	/// checks will turn the sprite the wrong way.
	/// </summary>
	public bool facingRight = false;
	/// <summary>
	/// Refilled by sort and sortdish from every object tagged costumer at the moment of the call.
	/// </summary>
	public GameObject[] allcostumers;
	private GameObject[] costumerscripts;
	public Camera cameraa;
	private GameObject[] amountobj;
	public GameObject chibiaram;
	private GameObject instanceprefab;
	private GameObject righttoloc1 ;
	private GameObject dosib;
	public  GameObject albalo;
	/// <summary>
	/// The tanbacoo on the object named more. flavororder[0] is the order the drop check matches,
	/// and orderposition is the count that sort() decrements.
	/// </summary>
	private tanbacoo moreorless;
	private GameObject blobery;
	private GameObject adams;
	public  GameObject zoghal;
	private GameObject limo;
	private GameObject  nana;
	private GameObject holo;
	private GameObject  morebox;
	/// <summary>
	/// The object named charactor. All walking, flipping and velocity resets act on it, while the
	/// camera lerp moves this component's own transform.
	/// </summary>
	private GameObject  player;
	/// <summary>
	/// The item under the current drag. The Ended handler reads it and moves it back to
	/// startposdrag.
	/// </summary>
	private GameObject lastdrag;
	/// <summary>
	/// Mirrors moreorless.enabled. It is cleared the first time the camera leaves the kitchen view
	/// and toggled by taps on more.
	/// </summary>
	private bool more = true;
	private GameObject ghelyan;
	/// <summary>
	/// Set when a drop completes an order. While it is true, further drops are ignored, and
	/// reaching a costumer calls getorder instead of setorder.
	/// </summary>
	public bool haveghelyan = false;
	/// <summary>
	/// Public flag read here. While true, walking uses the walkdish animation, drops are ignored
	/// and arriving at a costumer only stops walkdish.
	/// </summary>
	public bool havedish = false;
	/// <summary>
	/// True while walking to chachedcostumer. A costumer tap sets it and an empty-ground tap clears
	/// it.
	/// </summary>
	public bool haveacostumer = false;
	/// <summary>
	/// Whether the tapped costumer was right of the player when tapped. It picks the push direction
	/// and the arrival test.
	/// </summary>
	public bool costumerpositionright = false;
	/// <summary>
	/// Progress flags for the order being built. Each is set when that item is accepted in the drop
	/// rectangle, and all are cleared when the order completes.
	/// </summary>
	private bool dosibdrag = false;
	private bool albalodrag = false;
	private bool nanadrag = false;
	private bool holodrag = false;
	private bool porteghaldrag = false;
	private bool bloberydrag = false;
	private bool adamsdrag = false;
	private bool  zoghaldrag = false;
	private bool limodrag = false;
	/// <summary>
	/// Set by the first Moved frame that moves an item. The Ended handler runs only while it is
	/// true.
	/// </summary>
	private bool havedrag  = false;
	private bool haveinstant;
	private bool flip = true;
	/// <summary>
	/// Set when the last empty-ground tap landed left of world x 5.8. Together with the player
	/// being left of x 5, it lets the walk snap straight to the kitchen spot.
	/// </summary>
	private bool boolkitchenlocatin = false; 
	/// <summary>
	/// True while walking to an empty-ground tap. Each of the two tap paths sets its own flag and
	/// clears the other, so only one walk is active at a time.
	/// </summary>
	private bool booltransformwithoutcostumer = false;
	private bool boolcostumerpositionright = false;
	/// <summary>
	/// Set once the free walk has pushed left (boolcostumerright) or right (boolcostumerleft).
	/// Arrival is accepted only after the matching flag is set and the player has passed the
	/// target.
	/// </summary>
	private bool boolcostumerright = false;
	private bool boolcostumerleft = false;
	/// <summary>
	/// The same started-pushing flags for the walk toward chachedcostumer.
	/// </summary>
	private bool costumerleft = false;
	private bool costumerright = false;
	private bool paused;
	
	/// <summary>
	/// The dragged item's position before the drag. It is captured only on the first Moved frame,
	/// because later frames have already moved the item.
	/// </summary>
	private Vector3 startposdrag;
	private Vector3 newpos;
	private Vector3 screenpoint;
	/// <summary>
	/// Endpoints of the current camera move. StartLerping writes them and FixedUpdate reads them.
	/// </summary>
	private Vector3 _startPosition;
	private Vector3 _endPosition;
	private float _timeStartedLerping;
	/// <summary>
	/// World point of the last empty-ground tap, used as the free-walk target.
	/// </summary>
	private Vector3 transformwithoutcostumer;
	
	/// <summary>
	/// The costumer being walked to. Start fills it with the object named 3, so it is non-null
	/// before any costumer is tapped.
	/// </summary>
	public GameObject chachedcostumer;
	
	private Vector3 newvect;
	/// <summary>
	/// Divisor in FixedUpdate's progress. With the default 100 and the factor of 600, progress is
	/// elapsed seconds times 6, so a move finishes after about 0.17 s.
	/// </summary>
	public float timeTakenDuringLerp = 100f;
	private bool _isLerping;
	/// <summary>
	/// Ensures startposdrag is recorded once per drag. The Ended handler resets it to true.
	/// </summary>
	private bool firstdrag = true;
	
	private int ii;
	
	private AudioSource[] audios;
	
	/// <summary>
	/// Looks up each collaborator by scene name. Every named object must exist, because the
	/// GetComponent calls here and the later collider toggles dereference the results. The Find
	/// results also overwrite any inspector values in albalo, zoghal and chachedcostumer.
	/// </summary>
	void Start () {
		scores = GameObject.Find("score").GetComponent<score>();
		righttoloc1 = GameObject.Find("righttoloc1");
		albalo = GameObject.Find("albalo");
		dosib = GameObject.Find("dosib");
		adams = GameObject.Find("adams");
		zoghal = GameObject.Find("zoghal");
		holo = GameObject.Find("holo");
		nana = GameObject.Find("nana");
		limo = GameObject.Find("limo");
		blobery = GameObject.Find("blobery");
		player = GameObject.Find("charactor");
		anim = player.GetComponent<Animator>();
		chachedcostumer = GameObject.Find("3");
		morebox = GameObject.Find("more");
		moreorless = GameObject.Find("more").GetComponent<tanbacoo>();
	}
	
	
	/// <summary>
	/// Chooses the menu branch or the play branch each frame from freez. Walking and arrival run
	/// inside the play branch after touch handling, so a new tap's target is acted on in the same
	/// frame.
	/// </summary>
	void Update () {
		// Game over runs every frame while lives is 0. It moves the camera to the end screen and
		// mutes all in-game sources. The freez branch below still runs in the same frame, but
		// leaves the sources muted once no lives remain.
		if(scores.lives == 0){
					Camera.main.transform.position = new Vector3(74.29632f , 0, -10);
			GameObject.Find("bakht").GetComponent<AudioSource>().enabled = true;
			GameObject.Find("righttoloc3").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("Income_Location").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("sar1").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("sar2").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("sar3").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("sar4").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("sar5").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("sar6").GetComponent<AudioSource>().enabled = false;
			GameObject.Find("2").GetComponent<AudioSource>().enabled = false;
			audios = GameObject.Find("Kitchen_Location").GetComponents<AudioSource>();
			for (int i = 0; i < audios.Length; i++){
			audios[i].enabled = false;}
		}
			
			// Score text is visible only outside the menu.
			if(freez ==true){
				GameObject.Find("score").GetComponent<GUIText>().enabled = false;
			}else{GameObject.Find("score").GetComponent<GUIText>().enabled = true;}
			
			if(freez ==true){
					GameObject.Find("righttoloc3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("Income_Location").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("2").GetComponent<AudioSource>().enabled = false;
			audios = GameObject.Find("Kitchen_Location").GetComponents<AudioSource>();
				for (int i = 0; i < audios.Length; i++){
					audios[i].enabled = false;
				}
					
				// With timeScale 0, Time.time stops advancing and physics steps stop. The lerp and
				// the force walk stay frozen until start-on sets timeScale back to 1.
				Time.timeScale = 0;
				GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
				// Only the first touch counts, and only in its Began phase, so a held finger
				// triggers a menu button once.
				if(Input.touchCount > 0){
					Touch myTouch = Input.GetTouch(0);
            	if(myTouch.phase == TouchPhase.Began){
			screenpoint = Camera.main.WorldToScreenPoint(Input.GetTouch(0).position);
			var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
						RaycastHit hit;
							if(Physics.Raycast(ray,out hit)){
								// Resumes play: restores time, silences the menu sources, enables
								// the kitchen sources, moves the camera to the kitchen view and
								// clears freez, so the next frame takes the play branch.
								if(hit.collider.gameObject.name == "start-on"){
									GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
									Time.timeScale = 1;
									GameObject.Find("menu").GetComponent<AudioSource>().enabled = false;
										GameObject.Find("sedamenu1").GetComponent<AudioSource>().enabled = false;
										GameObject.Find("sedamenu2").GetComponent<AudioSource>().enabled = false;
												audios = GameObject.Find("Kitchen_Location").GetComponents<AudioSource>();
												for (int i = 0; i < audios.Length; i++){
												audios[i].enabled = true;}
							Camera.main.transform.position = new Vector3(-0.07817863f, 0 , -10);
							freez = false;
								}
								else if(hit.collider.gameObject.name == "khoroj"){
									GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
									Application.Quit();
								}
								else if(hit.collider.gameObject.name == "darbarema"){
									Time.timeScale = 1;
									Camera.main.transform.position = new Vector3(-21.57835f , -9.174519f , -10);
									Time.timeScale = 0;
								}else if(hit.collider.gameObject.name == "amozesh"){
									Time.timeScale = 1;
									Camera.main.transform.position = new Vector3(-38.53971f , 0, -10);
									Time.timeScale = 0;
								}else if(hit.collider.gameObject.name == "back"){
									Time.timeScale = 1;
									Camera.main.transform.position = new Vector3(-21.6363f , 0, -10);
									Time.timeScale = 0;
								}
								else if(hit.collider.gameObject.name == "shoro"){
									Time.timeScale = 1;
									Camera.main.transform.position = new Vector3(-21.6363f , 9.565619f, -10);
									Time.timeScale = 0;
								}
						}
					}
				}
			}
			else{
				// x below 1 is the kitchen view. Stock counters are shown only there, and the next
				// block chooses the audio by the same x threshold while lives remain.
				if(cameraa.transform.position.x < 1){
					// The counters on objects tagged amount are enabled and disabled every frame
					// by camera x. Any change made elsewhere is overridden on the next frame.
					amountobj= GameObject.FindGameObjectsWithTag("amount");
						for(int i=0; i < amountobj.Length ; i++){
							amountobj[i].GetComponent<tanbacooamount>().enabled = true;
							amountobj[i].GetComponent<GUIText>().enabled = true;
						}
					}else{
						amountobj= GameObject.FindGameObjectsWithTag("amount");
						for(int i=0; i < amountobj.Length ; i++){
							amountobj[i].GetComponent<tanbacooamount>().enabled = false;
							amountobj[i].GetComponent<GUIText>().enabled = false;
						}
					}
					// Outside the kitchen view, the kitchen sources are off and the sar1 to sar6
					// and 2 sources play. In the kitchen view the reverse holds, while righttoloc3
					// and Income_Location play in both.
					if(cameraa.transform.position.x > 1 && scores.lives > 0){
						audios = GameObject.Find("Kitchen_Location").GetComponents<AudioSource>();
							for (int i = 0; i < audios.Length; i++){
								audios[i].enabled = false;
							}
							GameObject.Find("righttoloc3").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("Income_Location").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar1").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar2").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar3").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar4").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar5").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar6").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("2").GetComponent<AudioSource>().enabled = true;
					}else if(cameraa.transform.position.x <= 1){
						audios = GameObject.Find("Kitchen_Location").GetComponents<AudioSource>();
							for (int i = 0; i < audios.Length; i++){
								audios[i].enabled = true;
							}
							GameObject.Find("righttoloc3").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("Income_Location").GetComponent<AudioSource>().enabled = true;
							GameObject.Find("sar1").GetComponent<AudioSource>().enabled = false;
							GameObject.Find("sar2").GetComponent<AudioSource>().enabled = false;
							GameObject.Find("sar3").GetComponent<AudioSource>().enabled = false;
							GameObject.Find("sar4").GetComponent<AudioSource>().enabled = false;
							GameObject.Find("sar5").GetComponent<AudioSource>().enabled = false;
							GameObject.Find("sar6").GetComponent<AudioSource>().enabled = false;
							GameObject.Find("2").GetComponent<AudioSource>().enabled = false;
					}
				// Hides the more box once, on the first frame the camera is outside the kitchen
				// view. After that, only taps on more toggle it.
				if(cameraa.transform.position.x > 1 && more){
					more = false;
					morebox.GetComponent<tanbacoo>().enabled = false;
				}
				// Began taps choose an action by what the ray hits. Moved frames drag items, and
				// an Ended phase with a drag in progress checks the drop.
				if(Input.touchCount > 0){
					Touch myTouch = Input.GetTouch(0);
            	if(myTouch.phase == TouchPhase.Began){
				screenpoint = Camera.main.WorldToScreenPoint(Input.GetTouch(0).position);
			var ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
				if(Physics.Raycast(ray,out hit)){
					// Returns to the menu state. Hiding the child texts of the seven items keeps
					// their counters off the menu screen.
					if(hit.collider.gameObject.name == "pause"){
						freez=true;
						Camera.main.transform.position = new Vector3(-21.55956f , 0, -10);
						Time.timeScale = 0;
						limo.GetComponentInChildren<GUIText>().enabled =false;
						adams.GetComponentInChildren<GUIText>().enabled = false;
						nana.GetComponentInChildren<GUIText>().enabled =false;	
						dosib.GetComponentInChildren<GUIText>().enabled =false;
						albalo.GetComponentInChildren<GUIText>().enabled = false;	
						blobery.GetComponentInChildren<GUIText>().enabled = false;		
						holo.GetComponentInChildren<GUIText>().enabled = false;
					}else if(hit.collider.gameObject.name == "kharid" && scores.a >= 500){
						scores.a -= 400;
						amountobj= GameObject.FindGameObjectsWithTag("amount");
						for(int i=0; i < amountobj.Length ; i++){
						amountobj[i].GetComponent<tanbacooamount>().enabled = true;
						amountobj[i].GetComponent<GUIText>().enabled=true;
						amountobj[i].GetComponent<tanbacooamount>().amount +=5;
						amountobj[i].GetComponent<tanbacooamount>().enabled=false;
						amountobj[i].GetComponent<GUIText>().enabled=false;
						}
					}else if(hit.collider.gameObject.name == "more"){
						if(more){
							more = false;
							moreorless.enabled = false;
						}else{
							more = true;
							moreorless.enabled = true;
						}
					}
					else if(hit.collider.gameObject.tag == "costumer"){
						anim.SetBool("tosefaresh" , false);
						booltransformwithoutcostumer = false ;
						player.rigidbody2D.velocity = new Vector3(0, 0, 0);
						chachedcostumer = hit.collider.gameObject;
						haveacostumer = true;
						// Equal x counts as left.
						if(hit.collider.gameObject.transform.position.x > player.transform.position.x)
							costumerpositionright = true;
						else{costumerpositionright = false;}
							
						if(costumerpositionright && !facingRight){
							Flip();}
						if(!costumerpositionright && facingRight){
							Flip();}
					}
					else if(hit.collider.gameObject.name == "righttoloc2"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(24.52584f, 0, -10);
 						StartLerping(newpos);
					}else if(hit.collider.gameObject.name == "lefttofitchen"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(-0.08817863f, 0 , -10);
 						StartLerping(newpos);
					}
					else if(hit.collider.gameObject.name == "lefttoloc1"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(12.16684f, 0, -10);
						StartLerping(newpos);
					}
					else if(hit.collider.gameObject.name == "lefttoloc2"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(24.52584f, 0, -10);
 						StartLerping(newpos);
					}
					else if(hit.collider.gameObject.name == "righttoloc3"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(36.9576f, 0, -10);
 						StartLerping(newpos);
					}
					else if(hit.collider.gameObject.name == "righttoincom"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(49.25936f, 0, -10);
 						StartLerping(newpos);
					}
					else if(hit.collider.gameObject.name == "lefttoloc3"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(36.9576f, 0, -10);
 						StartLerping(newpos);
					}
					else if(hit.collider.gameObject.name == "righttoloc1"){
						GameObject.Find("3").GetComponent<AudioSource>().enabled = false;
						GameObject.Find("3").GetComponent<AudioSource>().enabled = true;
						newpos = new Vector3(12.16684f, 0, -10);
						StartLerping(newpos);
					}
					
				}
				else { 
							haveacostumer = false;
							booltransformwithoutcostumer = true;
							anim.SetBool("tosefaresh" , false);
							transformwithoutcostumer = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
							// Taps left of world x 5.8 leave flip as it is. After a kitchen snap
							// has cleared flip, a further kitchen tap therefore does not turn the
							// player.
							if(transformwithoutcostumer.x < 5.8){
								boolkitchenlocatin = true;
							}else {flip = true;
							boolkitchenlocatin = false;}
						
							
							// Equal x counts as left, the same as for costumer taps.
							if(transformwithoutcostumer.x > player.transform.position.x)
								boolcostumerpositionright = true;
							else{boolcostumerpositionright = false;}
				
		
							if(boolcostumerpositionright && !facingRight && flip){
								Flip();}
							if(!boolcostumerpositionright && facingRight && flip){
								Flip();}	
					}
            	}if(myTouch.phase == TouchPhase.Moved){
					if(player.transform.position.x == 2.354212f){
						var ray2 = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					
						// Reuses the z from the last Began touch. That z came from
						// WorldToScreenPoint of a screen position, so it is only a depth seed. newPos
						// takes -9.5 for z in its place, to keep the dragged item in front of the
						// scene.
						Vector3 pos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenpoint.z);
           				 Vector3 newPos = new Vector3(Camera.main.ScreenToWorldPoint(pos).x, Camera.main.ScreenToWorldPoint(pos).y,-9.5f);
			RaycastHit hit2;
			if(Physics.Raycast(ray2,out hit2)){
					// The border outline shows during a drag in the kitchen view, unless the ray
					// is on more or righttoloc1. The Ended handler hides it again.
					if(Camera.main.transform.position.x < 1){
						if(player.transform.position.x == 2.354212f && hit2.collider.gameObject.name != "more" && hit2.collider.gameObject.name != "righttoloc1"){
							GameObject.Find("border").GetComponent<SpriteRenderer>().enabled = true;
						}
					}
					// While one item is dragged, the other items, righttoloc1 and more have their
					// colliders off. The ray then keeps hitting the dragged item instead of
					// whatever the finger passes over. The dragged item's own collider stays on,
					// and the Ended handler turns every collider back on.
					if(hit2.collider.gameObject.name == "dosib"){
						righttoloc1.collider.enabled = false;
						albalo.collider.enabled = false;
						blobery.collider.enabled = false;
						adams.collider.enabled = false;
						zoghal.collider.enabled = false;
						limo.collider.enabled = false;
						nana.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						// The item follows the finger every Moved frame at z -9.5.
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "albalo"){
						righttoloc1.collider.enabled = false;
						dosib.collider.enabled = false;
						blobery.collider.enabled = false;
						adams.collider.enabled = false;
						zoghal.collider.enabled = false;
						limo.collider.enabled = false;
						nana.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "blobery"){
						albalo.collider.enabled = false;
						righttoloc1.collider.enabled = false;
						dosib.collider.enabled = false;
						adams.collider.enabled = false;
						zoghal.collider.enabled = false;
						limo.collider.enabled = false;
						nana.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "adams"){
						albalo.collider.enabled = false;
						righttoloc1.collider.enabled = false;
						dosib.collider.enabled = false;
						blobery.collider.enabled = false;
						zoghal.collider.enabled = false;
						limo.collider.enabled = false;
						nana.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "zoghal"){
						righttoloc1.collider.enabled = false;
						albalo.collider.enabled = false;
						dosib.collider.enabled = false;
						blobery.collider.enabled = false;
						adams.collider.enabled = false;
						limo.collider.enabled = false;
						nana.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "limo"){
						righttoloc1.collider.enabled = false;
						albalo.collider.enabled = false;
						dosib.collider.enabled = false;
						blobery.collider.enabled = false;
						adams.collider.enabled = false;
						zoghal.collider.enabled = false;
						nana.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "nana"){
						righttoloc1.collider.enabled = false;
						albalo.collider.enabled = false;
						dosib.collider.enabled = false;
						blobery.collider.enabled = false;
						adams.collider.enabled = false;
						zoghal.collider.enabled = false;
						limo.collider.enabled = false;
						holo.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}else if(hit2.collider.gameObject.name == "holo"){
						righttoloc1.collider.enabled = false;
						albalo.collider.enabled = false;
						dosib.collider.enabled = false;
						blobery.collider.enabled = false;
						adams.collider.enabled = false;
						zoghal.collider.enabled = false;
						limo.collider.enabled = false;
						nana.collider.enabled = false;
						morebox.collider.enabled = false;
						if(firstdrag){
						firstdrag = false;
							startposdrag = hit2.collider.gameObject.transform.position;
						}
						lastdrag = hit2.collider.gameObject;
						havedrag = true;
						lastdrag.transform.position = newPos;
					}
				}
					}
				}if(Input.GetTouch(0).phase == TouchPhase.Ended && havedrag){
					if(Camera.main.transform.position.x < 1){
						GameObject.Find("border").GetComponent<SpriteRenderer>().enabled = false;
					}
					// A drop counts only when the item's centre lies strictly inside x from
					// -1.679396 to 2.118708 and y from -1.447531 to 0.3212817.
					if(lastdrag.transform.position.x > -1.679396){
						if(lastdrag.transform.position.x < 2.118708){
							if(lastdrag.transform.position.y > -1.447531){
								if(lastdrag.transform.position.y < 0.3212817){
									// No order is built while the player holds a finished order or
									// a dish. Nothing is checked when the first order slot is
									// empty.
									if(haveghelyan == false && havedish ==false){
										if(moreorless.flavororder[0] != null){
										// Each recipe branch follows one pattern. A required item
										// is accepted only while its stock is above 0, and
										// acceptance costs one unit. zoghal is accepted only after
										// the others, and once every flag is set the order
										// completes, the flags clear and sort() advances the
										// queue. For example: dosib is dropped (stock 3 becomes
										// 2), then zoghal, and haveghelyan turns true.
										if(moreorless.flavororder[0].name == "dosib"){
											if(lastdrag.gameObject.name == "dosib" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												dosibdrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "zoghal" && dosibdrag){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(dosibdrag && zoghaldrag){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
											
										}else if(lastdrag.gameObject.name != "dosib" && lastdrag.gameObject.name != "zoghal"){
												scores.a -=20;
										}
										}else if(moreorless.flavororder[0].name == "dosibalbalo"){
											if(lastdrag.gameObject.name == "dosib" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												dosibdrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "albalo" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												albalodrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "zoghal" && dosibdrag && albalodrag){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(dosibdrag && albalodrag && zoghaldrag ){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
											
										}else if(lastdrag.gameObject.name != "dosib" && lastdrag.gameObject.name != "albalo" && lastdrag.gameObject.name != "zoghal"){
												scores.a -=20;
										}
										}else if(moreorless.flavororder[0].name == "holonana"){
											if(lastdrag.gameObject.name == "holo" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												holodrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "nana" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												nanadrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "zoghal" && holodrag && nanadrag){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(holodrag && nanadrag && zoghaldrag){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
											
										}else if(lastdrag.gameObject.name != "holo" && lastdrag.gameObject.name != "nana" && lastdrag.gameObject.name != "zoghal"){
												scores.a -=20;
										}
										}else if(moreorless.flavororder[0].name == "limonana"){
											if(lastdrag.gameObject.name == "limo" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												limodrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "nana" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												nanadrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "zoghal" && limodrag && nanadrag){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(limodrag && nanadrag && zoghaldrag){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
											
										}else if(lastdrag.gameObject.name != "limo" && lastdrag.gameObject.name != "nana" && lastdrag.gameObject.name != "zoghal"){
												scores.a -=20;
										}
										}else if(moreorless.flavororder[0].name == "adams"){
											if(lastdrag.gameObject.name == "adams" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												adamsdrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "zoghal" && adamsdrag){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(adamsdrag && zoghaldrag){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												adamsdrag = false;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
											
										}else if(lastdrag.gameObject.name != "adams" && lastdrag.gameObject.name != "zoghal"){
												scores.a -=20;
										}
										}else if(moreorless.flavororder[0].name == "blobery"){
											if(lastdrag.gameObject.name == "blobery" &&  lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount>0){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												bloberydrag = true;
												lastdrag.gameObject.GetComponentInChildren<tanbacooamount>().amount-=1;
											}if(lastdrag.gameObject.name == "zoghal" && bloberydrag){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(bloberydrag && zoghaldrag){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
											
										}else if(lastdrag.gameObject.name != "blobery" && lastdrag.gameObject.name != "zoghal"){
												scores.a -=20;
										}
										}else if(moreorless.flavororder[0].name == "porteghalnana"){
											if(lastdrag.gameObject.name == "porteghal"){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												porteghaldrag = true;
											}if(lastdrag.gameObject.name == "nana"){
												anim.SetBool("totanbacoo" , true);
												lastdrag.transform.position = startposdrag;
												nanadrag = true;
											}if(lastdrag.gameObject.name == "zoghal" ){
												lastdrag.transform.position = startposdrag;
												zoghaldrag = true;
											}if(porteghaldrag && nanadrag && zoghaldrag){
												anim.SetBool("idelghelyan" , true);
												haveghelyan = true;
												dosibdrag = false;
												albalodrag = false;
												bloberydrag = false;
												holodrag = false;
												nanadrag = false;
													limodrag = false;
													zoghaldrag = false;
													sort();
										}	
										}											
										}
									}
								}
							}
						}
					}
					// Runs for every ended drag, inside the rectangle or not. Every item therefore
					// returns to where its drag began, and every collider that was turned off
					// comes back on.
					dosib.collider.enabled = true;
						righttoloc1.collider.enabled = true;
						albalo.collider.enabled = true;
						blobery.collider.enabled = true;
						adams.collider.enabled = true;
						zoghal.collider.enabled = true;
						limo.collider.enabled = true;
						nana.collider.enabled = true;
						holo.collider.enabled = true;
						morebox.collider.enabled = true;
					havedrag = false;
					lastdrag.transform.position = startposdrag;
					// Lets the next drag record its own start position.
					firstdrag = true;
				}
		}
		// The free walk started by an empty-ground tap.
		if(booltransformwithoutcostumer){
			// A kitchen tap with the player left of x 5 skips walking and places the player on the
			// kitchen spot, the position that enables dragging.
			if(boolkitchenlocatin && 5 > player.transform.position.x && idel_is_running){
					if(haveghelyan == true){player.transform.position = new Vector3(2.354212f , -1.025604f , -8f);
						booltransformwithoutcostumer =false;
						anim.SetBool("walkghelyoun" , false);
						}else{
					booltransformwithoutcostumer = false;
					player.transform.position = new Vector3(2.354212f , -1.025604f , -8f);
					flip =false;
					setidel();}
			}else{
				// Picks the walking animation for what the player carries, every frame of the
				// walk.
				if(havedish==true){
					anim.SetBool("walkdish" , true);
				}
				else{
					setwalk();}
				flip = true;
				if(haveghelyan == true){
					anim.SetBool("walkghelyoun" , true);
				}
				else{
					setwalk();}
				// Adds 430 force toward the target every frame. For example, with the target at x
				// 10 and the player at x 3, boolcostumerpositionright is true, so the right push
				// runs and boolcostumerleft is set. Once the player's x exceeds 10, the arrival
				// check below ends the walk.
				if(transformwithoutcostumer.x <  player.transform.position.x && boolcostumerpositionright == false){
					player.rigidbody2D.AddForce(Vector3.left *430f );
						boolcostumerright = true;
				}
				if(transformwithoutcostumer.x >  player.transform.position.x && boolcostumerpositionright == true){
					player.rigidbody2D.AddForce(Vector3.right *430f);
						boolcostumerleft = true;
				}
 				// Arrival means the player has passed the target. Only the empty-handed case also
 				// zeroes velocity, through setidel.
 				if(transformwithoutcostumer.x > player.transform.position.x && boolcostumerpositionright == false && boolcostumerright == true){
					if(havedish==true){
					anim.SetBool("walkdish" , false);
					booltransformwithoutcostumer = false;
					boolcostumerright = false;
					}else if(haveghelyan == true){
						anim.SetBool("walkghelyoun" , false);
						booltransformwithoutcostumer = false;
					boolcostumerright = false;
					}else{booltransformwithoutcostumer = false;
					boolcostumerright = false;
					setidel();}
				}
				if(transformwithoutcostumer.x < player.transform.position.x && boolcostumerpositionright == true && boolcostumerleft == true){
					if(havedish==true){
					anim.SetBool("walkdish" , false);
					booltransformwithoutcostumer = false;
					boolcostumerleft = false;
					}else if(haveghelyan == true){
						anim.SetBool("walkghelyoun" , false);
						booltransformwithoutcostumer = false;
					boolcostumerleft = false;
					}else{booltransformwithoutcostumer = false;
					boolcostumerleft = false;
					setidel();}
				}
			}
		}if(haveacostumer){
				flip = true;
				if(havedish==true){
				anim.SetBool("walkdish" , true);
				}
				else{
				setwalk();}
				if(haveghelyan == true){
					anim.SetBool("walkghelyoun" , true);
				}
				else{
					setwalk();}
				if(chachedcostumer.transform.position.x <  player.transform.position.x && costumerpositionright == false){
					player.rigidbody2D.AddForce(Vector3.left *430f);
					costumerright = true;
				}
				if(chachedcostumer.transform.position.x >  player.transform.position.x && costumerpositionright == true){
					player.rigidbody2D.AddForce(Vector3.right *430f);
					costumerleft = true;
				}
 				// On arrival, carrying a finished order calls getorder on the costumer.
 				// Empty-handed, it calls setorder, stops the player and plays tosefaresh.
 				if(chachedcostumer.transform.position.x > player.transform.position.x && costumerpositionright == false && costumerright == true){
					if(havedish==true){
					anim.SetBool("walkdish" , false);
					haveacostumer = false;
					costumerright = false;
					}else if(haveghelyan == true){
						anim.SetBool("walkghelyoun" , false);
						chachedcostumer.GetComponent<costumerscript>().getorder();
					haveacostumer = false;
					costumerright = false;
					}else{
 						// Records when the order was taken. haveinstant is never set true, so the
 						// timed Destroy below does not run.
 						instanttime = Time.time;
						chachedcostumer.GetComponent<costumerscript>().setorder();
						haveacostumer = false;
					costumerright = false;
					setidel();
					set_order_animation();
					}
				}
				if(chachedcostumer.transform.position.x < player.transform.position.x && costumerpositionright == true && costumerleft == true){
					if(havedish==true){
					anim.SetBool("walkdish" , false);
					haveacostumer = false;
					costumerleft = false;
					}else if(haveghelyan == true){
						anim.SetBool("walkghelyoun" , false);
						chachedcostumer.GetComponent<costumerscript>().getorder();
					haveacostumer = false;
					costumerleft = false;
					}else{
						instanttime = Time.time;
						chachedcostumer.GetComponent<costumerscript>().setorder();
					haveacostumer = false;
					costumerleft = false;
					setidel();
					set_order_animation();
					}
				}
			}if(haveinstant && Time.time > instanttime + 2.6f){
			haveinstant = false;
			Destroy(instanceprefab);}
		}
	}
	
	
    /// <summary>
    /// Advances the camera move queued by StartLerping. Progress is the elapsed Time.time divided
    /// by timeTakenDuringLerp, times 600, and Vector3.Lerp clamps it at 1, so the final step lands
    /// exactly on _endPosition. For example, 0.1 s after the start with the default 100, progress
    /// is 0.6.
    /// </summary>
    void FixedUpdate(){
		if (_isLerping)
        {
            float timeSinceStarted = Time.time - _timeStartedLerping;
            float percentageComplete = timeSinceStarted / timeTakenDuringLerp * 600f;
 
            transform.position = Vector3.Lerp(_startPosition, _endPosition, percentageComplete);
 
            if (percentageComplete >= 1.0f)
            {
                _isLerping = false;
            }
        }
	}

 
    void setwalk()
	{
		anim.SetBool("walk" , false);
	}

	/// <summary>
	/// Zeroing velocity ends the momentum built up by the per-frame AddForce pushes. It is public,
	/// so other components can call it.
	/// </summary>
	public void setidel(){
		anim.SetBool("walk" , true);
		player.rigidbody2D.velocity = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Starts the tosefaresh animation and stops the player where the order was taken.
	/// </summary>
	void set_order_animation()	{
		anim.SetBool("tosefaresh" , true);
		player.rigidbody2D.velocity = new Vector3(0, 0, 0);
	}
	/// <summary>
	/// Mirrors the player by negating localScale.x and flips facingRight with it. Callers flip only
	/// when facingRight disagrees with the target's side.
	/// </summary>
	void Flip()	{
		facingRight = !facingRight;
		Vector3 theScale = player.transform.localScale;
		theScale.x *= -1;
		player.transform.localScale = theScale;
	}


	/// <summary>
	/// Starts from wherever this transform is now and resets the timer. A new arrow tap during a
	/// move therefore restarts the move from the current point.
	/// </summary>
	void StartLerping(Vector3 endpos){
        _isLerping = true;
        _timeStartedLerping = Time.time;
 
        _startPosition = transform.position;
        _endPosition = endpos;
    }
	
	/// <summary>
	/// Completes the front order. For example, with costumers at positionorder 0, 1 and 2 and
	/// orderposition 3: the one at 0 loses haveaorder, its slots are cleared and it gets the leave
	/// flags. The others become 0 and 1, and orderposition becomes 2.
	/// </summary>
	public void sort()	{
		allcostumers = GameObject.FindGameObjectsWithTag("costumer");
              for(int i =0 ; i<allcostumers.Length ; i++) {
		// Only the first matching costumer is handled, because of the break.
		if(allcostumers[i].GetComponent<costumerscript>().positionorder ==0 &&allcostumers[i].GetComponent<costumerscript>().haveaorder == true){ 
						moreorless.flavororder[0] = null;
						// Expects orderposition to be at least 1, since index orderposition-1 is
						// written.
						moreorless.flavororder[moreorless.orderposition-1] = null;
						allcostumers[i].GetComponent<costumerscript>().righttoorder = false;
						allcostumers[i].GetComponent<costumerscript>().haveaorder =false;
						allcostumers[i].GetComponent<costumerscript>().theoneguy = true;
						allcostumers[i].GetComponent<costumerscript>().righttogotodie = true;
						allcostumers[i].GetComponent<costumerscript>().right_to_get = true;
		break;}
		}
	// Only costumers that still have an order move up one place. The one just served has
	// haveaorder false and is skipped.
	for(int i =0 ; i<allcostumers.Length ; i++) {
		if(allcostumers[i].GetComponent<costumerscript>().haveaorder == true){
						allcostumers[i].GetComponent<costumerscript>().positionorder -=1;
		}
		

		}
			// Decremented even when no costumer matched above.
			moreorless.orderposition-=1;
	}

	/// <summary>
	/// Finds the first costumer with ashpaz true, clears its order flags, sets righttohavedish and
	/// calls its destroy(). Later matches are left as they are.
	/// </summary>
	public void sortdish()
	{
		allcostumers = GameObject.FindGameObjectsWithTag("costumer");
              for(int i =0 ; i<allcostumers.Length ; i++) {
		if(allcostumers[i].GetComponent<costumerscript>().ashpaz == true){ 

						allcostumers[i].GetComponent<costumerscript>().righttoorder = false;
						allcostumers[i].GetComponent<costumerscript>().haveaorder =false;
						allcostumers[i].GetComponent<costumerscript>().righttohavedish = true;
						allcostumers[i].GetComponent<costumerscript>().destroy();
		break;}
		}
	}
}
