using UnityEngine;

/// <summary>
/// Runs every frame so window resizes are picked up. For a 4:3 window, scaleheight = 1.333 / 1.778
/// = 0.75, giving a viewport height of 0.75 at y 0.125.
/// </summary>
public class reso : MonoBehaviour {

	// Update is called once per frame
	void  Update () {
		float targetaspect = 16f/9f;
		
		// determine the game window's current aspect ratio
		float windowaspect = (float)Screen.width / Screen.height;
		
		// current viewport height should be scaled by this amount
		float scaleheight = windowaspect / targetaspect;
		
		// obtain camera component so we can modify its viewport
		Camera camera1 = GetComponent<Camera>();
		
		// if scaled height is less than current height, add letterbox
		if (scaleheight < 1.0f)
		{  
			Rect rect = camera1.rect;
			
			rect.width = 1.0f;
			rect.height = scaleheight;
			rect.x = 0;
			rect.y = (1.0f - scaleheight) / 2.0f;
			
			camera1.rect = rect;
		}
		else // add pillarbox
		{
			// For a 21:9 window, scaleheight is about 1.3125, so the width is about 0.762 at x
			// about 0.119.
			float scalewidth = 1.0f / scaleheight;
			
			Rect rect = camera1.rect;
			
			rect.width = scalewidth;
			rect.height = 1.0f;
			rect.x = (1.0f - scalewidth) / 2.0f;
			rect.y = 0;
			
			camera1.rect = rect;
		}
	}
}
