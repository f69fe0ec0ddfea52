using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The bedroom's scene as the engine would load it, built in code with blank placeholder sprites.
/// </summary>
public class Bedroom
{
    public const string ScenePath = "Assets/Scenes/BedRoom.unity";

    public itemBar bar;
    public itemBar_GoDown goDown;
    public Image arrow;
    public Image[] slots = new Image[7], images = new Image[7];
    public GameObject bed, matches, pictureKey, vatChung;
    public SpriteRenderer bedSprite;

    /// <summary>
    /// Loads the bedroom's scene, builds its objects and places the three pickups.
    /// </summary>
    public Bedroom()
    {
        EventSystem.current = new EventSystem();
        SceneManager.LoadScene(ScenePath);
        BuildScene();
        matches = new GameObject("matches");
        matches.AddComponent<matchesScript>();
        pictureKey = new GameObject("pictureKey");
        pictureKey.AddComponent<pictureKeyScipt>();
        vatChung = new GameObject("vatChung");
        vatChung.AddComponent<vatChungScipt>();
    }

    static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    /// <summary>
    /// Builds the objects that a load of the bedroom ends: the inventory bar and the spot on the bed.
    /// </summary>
    public void BuildScene()
    {
        var barObject = new GameObject("itemBar");
        barObject.AddComponent<RectTransform>().localPosition = new Vector3(0, 210, 0);
        bar = barObject.AddComponent<itemBar>();
        bar.spriteList = Enumerable.Range(1, 10).Select(i => Blank("item" + i)).ToArray();
        for (int x = 0; x < 7; x++)
        {
            var button = new GameObject("button" + x);
            slots[x] = button.AddComponent<Image>();
            button.AddComponent<Outline>();
            button.AddComponent<ButtonEvent>();
            images[x] = new GameObject("ImageB" + (x + 1)).AddComponent<Image>();
            // Wired by name, as the scene file does.
            typeof(itemBar).GetField("button" + x).SetValue(bar, slots[x]);
            typeof(itemBar).GetField("ImageB" + (x + 1)).SetValue(bar, images[x]);
        }
        goDown = barObject.AddComponent<itemBar_GoDown>();
        var arrowObject = new GameObject("arrow");
        goDown.button = arrowObject.AddComponent<Button>();
        goDown.UpArrow = Blank("UpArrow");
        goDown.DownArrow = Blank("DownArrow");
        arrow = arrowObject.AddComponent<Image>();
        arrow.sprite = goDown.DownArrow;

        bed = new GameObject("bed");
        bedSprite = bed.AddComponent<SpriteRenderer>();
        var spot = bed.AddComponent<trenGiuongScript>();
        spot.roomsprite = bedSprite;
        spot.SpriteBanDau = bedSprite.sprite = Blank("BanDau");
        spot.chuaLay = Blank("chuaLay");
        spot.daLay = Blank("daLay");
    }
}
