/*
 * Shows a rating by giving the first number of star images the on sprite and the rest the off
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarsController : MonoBehaviour {

    public Image[] stars;
    public Sprite spriteOn;
    public Sprite spriteOff;

    public void SetStars(int number)
    {
        for(int i = 0; i < stars.Length; i++)
        {
            // With five stars, number 3 gives on, on, on, off, off; zero or less turns all stars
            // off, and any value of at least the array length turns all on.
            if(i < number)
            {
                stars[i].sprite = spriteOn;
            }
            else
            {
                stars[i].sprite = spriteOff;
            }
        }
    }
}
