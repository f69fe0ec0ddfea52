using System.Collections;
using System.Collections.Generic;
using UnityEngine;



/// <summary>
/// Clickable spot that shows a first sprite, then hands out item code 7 on a second click if
/// GameMaster.isOK is set.
/// </summary>
public class trenGiuongScript : MonoBehaviour
{
// + OnMouseDown is used for clicking game object. 
// + Create a sprite renderer and 2 sprite as 2 picture before and after

    public SpriteRenderer roomsprite;// Take the SpriteRenderer from the Component

    public Sprite chuaLay;// Take the "chuaLay" sprite from the Object
    public Sprite daLay;// Take the "daLay" sprite from the Object
    public Sprite SpriteBanDau;// Take the "BanDau" sprite from the Object
    private int vatChung_index = 7;// 7 is the number for vatChung sprite
    /// <summary>
    /// Static, so it is shared by every instance and reset by each instance's Start.
    /// </summary>
    public static bool isDalay;
    private void Start()
    {
        isDalay = false;
    }
    private void OnMouseDown()
    {
        // Ignores clicks that land on UI, such as the inventory bar, so they do not reach this
        // object.
        if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
        {
            return;
        }
        StartCoroutine(waitSomeTimeToTrigger());//call waitSometoTrigger
    }

    IEnumerator waitSomeTimeToTrigger()
    {
        yield return new WaitForSeconds(0.1f);//execute with delay of 0.1s
        clockTriggerr(); //after 0.1 s, call the "clockTriggerr" method
    }
    IEnumerator backToStart()
    {
        yield return new WaitForSeconds(0.5f);//execute with delay of 0.5s
        roomsprite.sprite = SpriteBanDau;//after 0.5 s, sprite will be replaced by the Ban Dau sprite
    }

    public void clockTriggerr()// execute the condition of the items
    {
        // Depends on the Sprite assets being named exactly "chuaLay" and "daLay", because the
        // comparison is by name.
        if (GameMaster.isOK == true && roomsprite.sprite.name != "chuaLay" && roomsprite.sprite.name != "daLay" && isDalay == false)
        {
            roomsprite.sprite = chuaLay;// replace BanDau sprite to chuaLay sprite
        }
        else if (GameMaster.isOK == true && roomsprite.sprite.name == "chuaLay" && isDalay == false)
        {
            // If no slot is free, the sprite stays chuaLay, so a later click tries again.
            for (int x = 0; x < 7; x++)
            {
                if (GameMaster.buttonArray[1, x] == 0) // condition to "0" which mean it doesnt exist
                {
                    roomsprite.sprite = daLay; // replace chuaLay sprite to daLay sprite
                    GameMaster.buttonArray[1, x] = vatChung_index;// 7 will be created
                    isDalay = true;
                    StartCoroutine(backToStart());// call BackToStart
                    return;
                }
            }
        }

        return;
    }
}
