/*
 * Spawns seated customer objects at six fixed seat spots, three "box" seats and three "lam" seats,
 * and tracks which seats are taken. Start places one customer straight away. After that, Update
 * tries at most one spawn per frame, only inside four time windows measured from start, each with
 * a larger cap on seatscount, and only 15 seconds or more after the last successful spawn. Each
 * spawned customer's costumerscript receives its seat index; when it leaves, it clears the
 * matching seat flag and decrements seatscount, so these public fields are state shared by the two
 * scripts.
 */
using UnityEngine;

public class costumer : MonoBehaviour
{
    /// <summary>
    /// X coordinates for the three lam seats, indexed like lam_seats and like the seat index handed
    /// to each customer.
    /// </summary>
    private float[] lam_seatsposition = new float[] {
		12.60095f,
		22.19837f,
		35.00647f
	};

	/// <summary>
	/// X coordinates for the three box seats, indexed like box_seats.
	/// </summary>
	private float[] box_seatsposition = new float[] {
		15.1548f,
		24.94065f,
		37.72073f
	};

	/// <summary>
	/// True while a customer sits at that seat index; set here on spawn and reset to false by
	/// costumerscript when the customer leaves.
	/// </summary>
	public bool[] lam_seats;
	public bool[] box_seats;


	/// <summary>
	/// Number of seated customers; incremented on each spawn here, decremented by costumerscript,
	/// and compared against each window's cap.
	/// </summary>
	public int seatscount;
	private int fullseat;
	public int currentseatposition;
	private int costumerrand;
	private float starttime;
	/// <summary>
	/// Time of the last successful spawn; starting at 7 means the first spawn from Update needs
	/// Time.time above 22.
	/// </summary>
	private float lastinstantiate = 7;

	/// <summary>
	/// Needs at least eight entries: indices 0 to 3 are spawned on box seats and 4 to 7 on lam
	/// seats.
	/// </summary>
	public GameObject[] costumerprefab;
	private GameObject costumerinstantiate;
	private GameObject timerinstantiate;
	// Use this for initialization
	void  Start () {
		lam_seats= new bool[3];
		box_seats= new bool[3];

		starttime = Time.time;
		// Random.Range with integer bounds excludes the upper bound, so the prefab index is 0 to 7
		// and the seat is 0 to 2.
		costumerrand = Random.Range (0, 8);
		currentseatposition = Random.Range (0, 3);
		if (costumerrand<=3) {
			box_seats[currentseatposition]=true;
			costumerinstantiate =Instantiate (costumerprefab [costumerrand],new Vector3 (box_seatsposition [currentseatposition], -0.8501849f, -1f), transform.rotation) as GameObject;
			// Box customers are turned 180 degrees about Y; lam customers keep the spawner's
			// rotation.
			costumerinstantiate.transform.Rotate(0,180,0);
			costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
		}
		else{
			lam_seats[currentseatposition]=true;
			costumerinstantiate =Instantiate (costumerprefab [costumerrand], new Vector3(lam_seatsposition[currentseatposition],-0.02205554f,-1f), transform.rotation) as GameObject;
			costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
		}
		seatscount++;
	}

	// Update is called once per frame
	void  Update () {
		Debug.Log (Time.captureFramerate);
		// First window, up to 120 s after start: a spawn needs the drawn seat free and seatscount
		// at most 2, so at most three customers. A failed attempt leaves lastinstantiate
		// unchanged, so new random values are tried next frame. Between windows (120 to 125, 300
		// to 305, 600 to 620 s) nothing spawns.
		if (Time.time > 0 && Time.time < starttime + 120 && Time.time > lastinstantiate + 15) {
						costumerrand = Random.Range (0, 8);
						currentseatposition = Random.Range (0, 3);
						if (costumerrand <= 3) {
								if (box_seats [currentseatposition] == false && seatscount <= 2) {
										box_seats [currentseatposition] = true;
										costumerinstantiate = Instantiate (costumerprefab [costumerrand], new Vector3 (box_seatsposition [currentseatposition], -0.8501849f, -1f), transform.rotation) as GameObject;
										costumerinstantiate.transform.Rotate (0, 180, 0);
										seatscount++;
										lastinstantiate = Time.time;
										costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
								}
						
						
						} else {
								if (lam_seats [currentseatposition] == false && seatscount <= 2) {
										lam_seats [currentseatposition] = true;
										costumerinstantiate = Instantiate (costumerprefab [costumerrand], new Vector3 (lam_seatsposition [currentseatposition], -0.02205554f, -1f), transform.rotation) as GameObject;
										seatscount++;
										lastinstantiate = Time.time;
										costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
								}
						}
				}
		// Second window, 125 to 300 s, allows four customers. Example: with three seated at 130 s
		// and a free seat drawn, one spawns and seatscount becomes 4; later attempts fail the cap
		// until a customer leaves.
		if (Time.time >starttime + 125 && Time.time < starttime + 300 && Time.time > lastinstantiate + 15) {
			// Reseeding from the whole-second time makes every frame within one second draw the
			// same prefab and seat, so a blocked choice only changes once the second changes.
			Random.seed=(int)Time.time;
			costumerrand = Random.Range (0, 8);
			currentseatposition = Random.Range (0, 3);
			if (costumerrand <= 3) {
				if (box_seats [currentseatposition] == false && seatscount <= 3) {
					box_seats [currentseatposition] = true;
					costumerinstantiate = Instantiate (costumerprefab [costumerrand], new Vector3 (box_seatsposition [currentseatposition], -0.8501849f, -1f), transform.rotation) as GameObject;
					costumerinstantiate.transform.Rotate (0, 180, 0);
					seatscount++;
					lastinstantiate = Time.time;
					costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
				}
		
		
			} else {
				if (lam_seats [currentseatposition] == false && seatscount <= 3) {
					lam_seats [currentseatposition] = true;
					costumerinstantiate = Instantiate (costumerprefab [costumerrand], new Vector3 (lam_seatsposition [currentseatposition], -0.02205554f, -1f), transform.rotation) as GameObject;
					seatscount++;
					lastinstantiate = Time.time;
					costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
				}
			}
		}

		// Third window, 305 to 600 s: the cap of six customers equals the number of seats.
		if (Time.time >starttime + 305 && Time.time < starttime + 600 && Time.time > lastinstantiate + 15) {
			Random.seed=(int)Time.time;
			costumerrand = Random.Range (0, 8);
			currentseatposition = Random.Range (0, 3);
			if (costumerrand <= 3) {
				if (box_seats [currentseatposition] == false && seatscount <= 5) {
					box_seats [currentseatposition] = true;
					costumerinstantiate = Instantiate (costumerprefab [costumerrand], new Vector3 (box_seatsposition [currentseatposition], -0.8501849f, -1f), transform.rotation) as GameObject;
					costumerinstantiate.transform.Rotate (0, 180, 0);
					seatscount++;
					lastinstantiate = Time.time;
					costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
				}
		
		
			} else {
				if (lam_seats [currentseatposition] == false && seatscount <= 5) {
					lam_seats [currentseatposition] = true;
					costumerinstantiate = Instantiate (costumerprefab [costumerrand], new Vector3 (lam_seatsposition [currentseatposition], -0.02205554f, -1f), transform.rotation) as GameObject;
					seatscount++;
					lastinstantiate = Time.time;
					costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
				}
			}
	
		}
		// From 620 s on with no end: the cap of eight exceeds the six seats, so only the seat
		// flags limit spawning.
		if (Time.time >starttime + 620   &&  Time.time > lastinstantiate + 15){
			Random.seed=(int)Time.time;
			costumerrand = Random.Range (0, 8);
			currentseatposition = Random.Range (0, 3);
			if (costumerrand <= 3) {
				if (box_seats [currentseatposition] == false && seatscount <= 7) {
					box_seats [currentseatposition] = true;
					costumerinstantiate =Instantiate (costumerprefab [costumerrand], new Vector3 (box_seatsposition [currentseatposition], -0.8501849f, -1f), transform.rotation) as GameObject;
					costumerinstantiate.transform.Rotate(0,180,0);
					seatscount++;
					lastinstantiate = Time.time;
					costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
				}
				
				
			} else {
				if (lam_seats [currentseatposition] == false && seatscount <= 7) {
					lam_seats [currentseatposition] = true;
					costumerinstantiate =Instantiate (costumerprefab [costumerrand], new Vector3(lam_seatsposition[currentseatposition],-0.02205554f,-1f), transform.rotation) as GameObject;
					seatscount++;
					lastinstantiate = Time.time;
					costumerinstantiate.GetComponent<costumerscript>().seatspositin=currentseatposition;
				}
			}

		}
	}
}
