/*
 * Each frame, shows amount in the attached GUIText, with the font size picked from the screen
 * width using the same bands as the score display.
 */
using System;
using UnityEngine;

[Serializable]
public class tanbacooamount : MonoBehaviour
{
    public string textTime;
    public int amount;

    public virtual void Update()
    {
        // A negative amount skips the update, so the last text and size stay on screen.
        if (amount >= 0)
        {
            // The bands do not overlap, so at most one applies; width 500 gives size 15, and
            // widths above 1300 keep the earlier size.
            if (Screen.width <= 1300 && Screen.width >= 1000)
            {
                guiText.fontSize = 25;
            }
            if (Screen.width < 1000 && Screen.width >= 800)
            {
                guiText.fontSize = 22;
            }
            if (Screen.width < 800 && Screen.width >= 670)
            {
                guiText.fontSize = 20;
            }
            if (Screen.width < 670 && Screen.width >= 600)
            {
                guiText.fontSize = 18;
            }
            if (Screen.width < 600 && Screen.width >= 400)
            {
                guiText.fontSize = 15;
            }
            if (Screen.width < 400 && Screen.width >= 250)
            {
                guiText.fontSize = 10;
            }
            if (Screen.width < 250 && Screen.width >= 150)
            {
                guiText.fontSize = 8;
            }
            if (Screen.width < 150)
            {
                guiText.fontSize = 5;
            }
            textTime = amount.ToString();
            guiText.text = textTime;
        }
    }
}
