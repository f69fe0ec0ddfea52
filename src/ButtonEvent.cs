/*
 * Marks one of seven item-bar slots as selected by writing row 0 of GameMaster.buttonArray, which
 * itemBar reads each frame to draw outlines.
 */
using UnityEngine;
using UnityEngine.UI;
public class ButtonEvent : MonoBehaviour
{
    private Image button;


    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Image>();
    }

    public void ButtonSelect(int bIndex)
    {
        // An index outside 0 to 6 leaves every slot at 0, so no slot is selected.
        for (int x = 0; x < 7; x++)
        {
            if (bIndex == x)
            {
                GameMaster.buttonArray[0, x] = 1;
            }
            else if (bIndex != x)
            {
                GameMaster.buttonArray[0, x] = 0;
            }
        }
    }
}
