/*
 * Slides the item bar's RectTransform between two local heights and swaps the toggle button's
 * arrow sprite. Each GoDownStart call flips between going down (target y = xx, 150) and going up
 * (target y = yy, 210). Before the first call neither flag is set, so the bar stays still.
 */
using UnityEngine;
using UnityEngine.UI;

public class itemBar_GoDown : MonoBehaviour
{
    private RectTransform itemBar;
    public Button button;

    public Sprite UpArrow;
    public Sprite DownArrow;

    /// <summary>
    /// SmoothDamp carries this between frames through ref, which keeps the motion smooth when the
    /// direction flips mid-slide; smoothTime 0.2 s sets how quickly it settles.
    /// </summary>
    Vector3 itemBarVelocity = Vector3.zero;
    float smoothTime = 0.2f;
    [SerializeField]
    private float xx = 150, yy = 210;

    private bool isStartGoDown = false, isStartGoUp = false;
    private void Start()
    {
        itemBar = GetComponent<RectTransform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isStartGoDown == true)
        {
            itemBar_goDown();
            button.GetComponent<Image>().sprite = UpArrow;
        }

        if (isStartGoUp == true)
        {
            itemBar_goDown();
            button.GetComponent<Image>().sprite = DownArrow;

        }
    }

    public void itemBar_goDown()
    {
        float yPosition = 0f;
        if (isStartGoDown == true)
        {
            yPosition = xx;
        }
        else if (isStartGoUp == true)
        {
            yPosition = yy;
        }
        Vector3 goToPosition = new Vector3(itemBar.localPosition.x, yPosition, itemBar.localPosition.z);
        itemBar.localPosition = Vector3.SmoothDamp(itemBar.localPosition, goToPosition, ref itemBarVelocity, smoothTime);
    }

    public void GoDownStart()
    {
        if (isStartGoDown == true)
        {
            isStartGoUp = true;
            isStartGoDown = false;
        }
        else
        {
            isStartGoDown = true;
            isStartGoUp = false;

        }
    }
}
