/*
 * Each frame, writes the score value a and the lives count into the attached GUIText, sizing the
 * font by the current screen width. Two blocks run in order: the first applies while both counts
 * are non-negative, and the second, for scores below 10, overwrites both the size and the text, so
 * its values are what show.
 */
using System;
using UnityEngine;

[Serializable]
public class score : MonoBehaviour
{
    public string textTime;
    public int a;
    public int lives;

    public virtual void Update()
    {
        if (lives >= 0 && a >= 0)
        {
            // The width bands are checked one after another without else, but they do not overlap,
            // so at most one matches. Widths above 1300 match none and keep the previous font
            // size.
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
            textTime = "score : " + a + " lives : " + lives;
            guiText.text = textTime;
        }
        // Example: a = 5, lives = 3, width 900: the first block sets size 22 and "score : 5 lives
        // : 3", then this block sets 17 and a text with score 0. It also runs when lives is
        // negative.
        if (a < 10)
        {
            if (Screen.width <= 1300 && Screen.width >= 1000)
            {
                guiText.fontSize = 20;
            }
            if (Screen.width < 1000 && Screen.width >= 800)
            {
                guiText.fontSize = 17;
            }
            if (Screen.width < 800 && Screen.width >= 670)
            {
                guiText.fontSize = 14;
            }
            if (Screen.width < 670 && Screen.width >= 600)
            {
                guiText.fontSize = 12;
            }
            if (Screen.width < 600 && Screen.width >= 400)
            {
                guiText.fontSize = 10;
            }
            if (Screen.width < 400 && Screen.width >= 250)
            {
                guiText.fontSize = 7;
            }
            if (Screen.width < 250 && Screen.width >= 150)
            {
                guiText.fontSize = 5;
            }
            if (Screen.width < 150)
            {
                guiText.fontSize = 2;
            }
            textTime = "score : 0 " + " lives : " + lives;
            guiText.text = textTime;
        }
    }
}
