/*
 * Draws a seven-slot inventory from GameMaster.buttonArray each frame. Row 0 marks the selected
 * slot with 1 and the others with 0, and row 1 holds an item code per slot, where 0 means empty.
 * Update outlines the selected slot and, while it stays selected, applies use rules. Each rule
 * pairs an item code with a BedRoomClass click flag, empties the slot and sets a room flag. It
 * also merges codes 3 and 8 into 9 and redraws each filled slot with spriteList[code - 1].
 */
using UnityEngine;
using UnityEngine.UI;

public class itemBar : MonoBehaviour
{
    [SerializeField]
    public Sprite[] spriteList = new Sprite[10];

    public Image button0, button1, button2, button3, button4, button5, button6;
    private Outline outline0, outline1, outline2, outline3, outline4, outline5, outline6;

    /// <summary>
    /// Icons are numbered from 1: slot 0 draws into ImageB1 and slot 6 into ImageB7, while button0
    /// to button6 match slots 0 to 6.
    /// </summary>
    public Image ImageB1, ImageB2, ImageB3, ImageB4, ImageB5, ImageB6, ImageB7;

    /// <summary>
    /// Slot that was selected when the previous pass of Update ended, used to pair a new selection
    /// with it for merging; starts at 0.
    /// </summary>
    private int lastChooseItem;
    // Start is called before the first frame update
    void Start()
    {
        // ChooseOutline relies on these cached references every frame; Unity runs Start before the
        // first Update of an enabled component.
        outline0 = button0.GetComponent<Outline>();
        outline1 = button1.GetComponent<Outline>();
        outline2 = button2.GetComponent<Outline>();
        outline3 = button3.GetComponent<Outline>();
        outline4 = button4.GetComponent<Outline>();
        outline5 = button5.GetComponent<Outline>();
        outline6 = button6.GetComponent<Outline>();
    }

    // Update is called once per frame
    void Update()
    {


        for (int x = 0; x < 7; x++)
        {
            // Checked for every slot, selected or not: code 7 in any slot sets isVatChungAppear,
            // which the door rule below needs.
            if (GameMaster.buttonArray[1, x] == 7)
            {
                GameMaster.BedRoomClass.isVatChungAppear = true;
            }

            if (GameMaster.buttonArray[0, x] == 1)
            {
                ChooseOutline(x, true);

                // Each use rule sets the slot to 0 first, so later rules in the same pass see an
                // empty slot and do nothing. ChangeSpriteItem then gets -1, which is ignored
                // because Empty is true.
                if (GameMaster.buttonArray[1, x] == 1 && GameMaster.BedRoomClass.isClockClick == true)
                {
                    GameMaster.buttonArray[1, x] = 0;
                    GameMaster.BedRoomClass.isClockClose = false;
                    ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, true);
                }
                if (GameMaster.buttonArray[1, x] == 5 && GameMaster.BedRoomClass.isCabinetClick == true)
                {
                    GameMaster.buttonArray[1, x] = 0;
                    GameMaster.BedRoomClass.isRightCabinetClose = false;
                    ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, true);
                }
                // If the newly selected slot and the previously selected one hold 3 and 8 in
                // either order, the new slot becomes 9 and the old one empties. Example: slot 2
                // holds 8 and was selected, then slot 5 holding 3 is selected; slot 5 gets 9 and
                // shows spriteList[8], and slot 2 becomes 0 with its image cleared. A slot can't
                // merge with itself, since one code can't be both 3 and 8.
                if ((GameMaster.buttonArray[1, x] == 3 && GameMaster.buttonArray[1, lastChooseItem] == 8) || (GameMaster.buttonArray[1, x] == 8 && GameMaster.buttonArray[1, lastChooseItem] == 3))
                {
                    ChangeSpriteItem(x + 1, 8, false);
                    ChangeSpriteItem(lastChooseItem + 1, 8, true);                                                              // replace 2 items

                    GameMaster.buttonArray[1, x] = 9;
                    GameMaster.buttonArray[1, lastChooseItem] = 0;
                }
                // Code 9, made by the merge above, is used up here when isSapCabinetClick is set.
                if (GameMaster.buttonArray[1, x] == 9 && GameMaster.BedRoomClass.isSapCabinetClick == true)                     // Mo sanh su
                {
                    GameMaster.buttonArray[1, x] = 0;
                    GameMaster.BedRoomClass.isSapCabinetAppear = false;
                    ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, true);
                }
                // Code 4 with a door click always raises isHienThiVatChungDialog; the next rule
                // uses up the slot only when isVatChungAppear is also true.
                if (GameMaster.buttonArray[1, x] == 4 && GameMaster.BedRoomClass.isDoorClick == true)
                {
                    GameMaster.BedRoomClass.isHienThiVatChungDialog = true;
                }
                if (GameMaster.buttonArray[1, x] == 4 && GameMaster.BedRoomClass.isDoorClick == true && GameMaster.BedRoomClass.isVatChungAppear == true)                                 // Mo cua
                {
                    GameMaster.buttonArray[1, x] = 0;
                    GameMaster.BedRoomClass.isDoorClose = false;
                    ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, true);
                }
                if (GameMaster.buttonArray[1, x] == 2 && GameMaster.BedRoomClass.isLampClick == true)                           // Bat den
                {
                    GameMaster.buttonArray[1, x] = 0;
                    GameMaster.BedRoomClass.isLampHadLight = true;
                    ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, true);
                }
                // Also takes code 4; if the door rule already emptied the slot in this pass, this
                // one sees 0 and does nothing.
                if (GameMaster.buttonArray[1, x] == 4 && GameMaster.BedRoomClass.isKetSatClicked == true)                       // Kết sắt mở
                {
                    GameMaster.buttonArray[1, x] = 0;
                    GameMaster.BedRoomClass.isKetSatClose = false;
                    ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, true);
                }


                // Stored only for the selected slot, so on a later frame the merge rule compares a
                // newly selected slot with this one.
                lastChooseItem = x;
            }
            else if (GameMaster.buttonArray[0, x] == 0)
            {
                ChooseOutline(x, false);
            }

            // Runs for all slots each frame, so icons follow buttonArray when pickup scripts write
            // to it; for example, code 7 draws spriteList[6]. Slots at 0 are not redrawn here; the
            // code that emptied them clears their image.
            if (GameMaster.buttonArray[1, x] != 0)
            {
                ChangeSpriteItem(x + 1, GameMaster.buttonArray[1, x] - 1, false);
            }
        }
    }

    /// <summary>
    /// Toggles the selection outline: an effect distance of (3, 3) draws it and (0, 0) hides it.
    /// OLIndex 0 to 6 picks outline0 to outline6; other values are ignored.
    /// </summary>
    void ChooseOutline(int OLIndex, bool isDraw)
    {
        switch (OLIndex)
        {
            case 0:
                if (isDraw == true)
                {
                    outline0.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline0.effectDistance = new Vector2(0, 0);

                }
                break;
            case 1:
                if (isDraw == true)
                {
                    outline1.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline1.effectDistance = new Vector2(0, 0);

                }
                break;

            case 2:
                if (isDraw == true)
                {
                    outline2.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline2.effectDistance = new Vector2(0, 0);

                }
                break;

            case 3:
                if (isDraw == true)
                {
                    outline3.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline3.effectDistance = new Vector2(0, 0);

                }
                break;
            case 4:
                if (isDraw == true)
                {
                    outline4.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline4.effectDistance = new Vector2(0, 0);

                }
                break;

            case 5:
                if (isDraw == true)
                {
                    outline5.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline5.effectDistance = new Vector2(0, 0);

                }
                break;

            case 6:
                if (isDraw == true)
                {
                    outline6.effectDistance = new Vector2(3, 3);
                }
                else
                {
                    outline6.effectDistance = new Vector2(0, 0);

                }
                break;


            default:
                break;
        }
    }
    /// <summary>
    /// ImageIndex starts at 1, so callers pass slot + 1; values outside 1 to 7 change nothing. With
    /// Empty false the image shows spriteList[ItemIndex] at full alpha. With Empty true, ItemIndex
    /// is unused, the sprite is removed and alpha is set to 0 so the blank image is hidden.
    /// </summary>
    void ChangeSpriteItem(int ImageIndex, int ItemIndex, bool Empty)
    {
        switch (ImageIndex)
        {
            case 1:
                if (Empty == false)
                {
                    ImageB1.sprite = spriteList[ItemIndex];
                    ImageB1.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB1.sprite = null;
                    ImageB1.color = new Color32(255, 255, 255, 0);
                }

                break;
            case 2:
                if (Empty == false)
                {
                    ImageB2.sprite = spriteList[ItemIndex];
                    ImageB2.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB2.sprite = null;
                    ImageB2.color = new Color32(255, 255, 255, 0);
                }
                break;

            case 3:
                if (Empty == false)
                {
                    ImageB3.sprite = spriteList[ItemIndex];
                    ImageB3.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB3.sprite = null;
                    ImageB3.color = new Color32(255, 255, 255, 0);
                }
                break;

            case 4:
                if (Empty == false)
                {
                    ImageB4.sprite = spriteList[ItemIndex];
                    ImageB4.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB4.sprite = null;
                    ImageB4.color = new Color32(255, 255, 255, 0);
                }

                break;

            case 5:
                if (Empty == false)
                {
                    ImageB5.sprite = spriteList[ItemIndex];
                    ImageB5.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB5.sprite = null;
                    ImageB5.color = new Color32(255, 255, 255, 0);
                }
                break;

            case 6:
                if (Empty == false)
                {
                    ImageB6.sprite = spriteList[ItemIndex];
                    ImageB6.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB6.sprite = null;
                    ImageB6.color = new Color32(255, 255, 255, 0);
                }
                break;

            case 7:
                if (Empty == false)
                {
                    ImageB7.sprite = spriteList[ItemIndex];
                    ImageB7.color = new Color32(255, 255, 255, 255);
                }
                else if (Empty == true)
                {
                    ImageB7.sprite = null;
                    ImageB7.color = new Color32(255, 255, 255, 0);
                }

                break;

            default:
                break;
        }
    }
}
