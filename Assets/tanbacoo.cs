/*
 * Keeps the queue of ordered flavors as textures and draws it on each GUI pass; orderposition is
 * the next free slot, advanced by costumerscript.setorder and reduced when an ordering customer
 * leaves.
 */
using UnityEngine;

public class tanbacoo : MonoBehaviour {
	private int minute;
	private int seconds;
	private float myTimer=40f;
	public GameObject[]costumersorder;
	public Texture dosib;
	public Texture dosibalbalo;
	public Texture holonana;
	public Texture limonana;
	public Texture adams;
	public Texture blobery;
	public Texture porteghalnana;
	public Texture omlet;
	public Texture disy;
	public Texture nimro;
	public int orderposition;
	public Texture[] allflavor;
	public Texture[] flavororder;
	public Vector2 scrollPosition;
	private  Touch touch;
	// Use this for initialization
	void  Start () {
		// Six textures, indexed by costumerscript.currentorder 0 to 5.
		allflavor = new Texture[]{dosib,dosibalbalo,holonana,limonana,adams,blobery};
		flavororder = new Texture[7];
	}
	
	void  OnGUI () {

		// Layout uses a 650 by 500 reference screen scaled to the real size; on 1300 by 1000 both
		// factors are 2.
		float horizontal = Screen.width / 650f;
		float vertical = Screen.height / 500f;

		GUIUtility.ScaleAroundPivot (new Vector2 (horizontal, vertical), Vector2.zero);
		// Draws at most the first five slots and stops at the first empty one.
		for (int a=0; a<5; a++) {
			if(flavororder[a]!=null){
				GUI.Box(new Rect(145,50+a*45,flavororder[a].width-120,flavororder[a].height-19),flavororder[a]);
			}
			else{
				break;
			}
		}
				
	}
}
