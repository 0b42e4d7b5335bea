/*
 * Each frame copies each ordering customer's flavor texture into the tanbacoo queue slot given by
 * its positionorder, and resets its own position while touch reports idle as not running. The
 * public methods set animator bools and touch flags for the toidel, totanbacoo2 and tosefaresh
 * states.
 */
using UnityEngine;

public class totanbacoo2 : MonoBehaviour {
	public GameObject[]costumersorder;
	private Animator anim;
	private tanbacoo tanbacoo;


	// Use this for initialization
	void  Start () {

		tanbacoo = GameObject.Find ("more").GetComponent<tanbacoo> ();
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void  Update () {
		costumersorder=GameObject.FindGameObjectsWithTag("costumer");
		// Checks slots 0 to customer count minus one; a customer holding an order at a slot writes
		// its texture there. Slots beyond that keep their contents.
		for (int a=0; a<costumersorder.Length; a++) {
			for(int x=0;x<costumersorder.Length;x++){
				if(costumersorder[x].GetComponent<costumerscript>().haveaorder==true && costumersorder[x].GetComponent<costumerscript>().positionorder==a)
				{
					tanbacoo.flavororder[a]=tanbacoo.allflavor[costumersorder[x].GetComponent<costumerscript>().currentorder];
				}
			}
		}
		if (Camera.main.GetComponent<touch> ().idel_is_running == false) {
						transform.position = new Vector3 (2.063504f, -1.025604f, -8f);
				}
	}
	/// <summary>
	/// Only sets touch.haveghelyan; to_idel clears it again.
	/// </summary>
	public void totanbacoo () {
		Camera.main.GetComponent<touch> ().haveghelyan = true;
		}
	public void settanbacooidel (){
		anim.SetBool("toidel",false);
	}
	public void settanbacoo2 (){
		Camera.main.GetComponent<touch> ().idel_is_running = false;
		anim.SetBool("totanbacoo",false);
		anim.SetBool("totanbacoo2",true);
	}
	public void set_sefaresh_false (){
		anim.SetBool("tosefaresh",false);
	}
	/// <summary>
	/// Moves to a different x than Update uses and marks idle as running, so Update stops resetting
	/// the position.
	/// </summary>
	public void to_idel (){
		transform.position = new Vector3 (2.354212f, -1.025604f, -8f);
		Camera.main.GetComponent<touch> ().haveghelyan = false;
		Camera.main.GetComponent<touch> ().idel_is_running = true;
		anim.SetBool("totanbacoo2",false);
		anim.SetBool("toidel",true);
		
	}
}
