/*
 * Checks the bedroom's scripts by driving them as the host would: it calls click and slot
 * handlers, steps Engine.Frame in 0.1-second frames, then reads GameMaster's slot rows and flags
 * and the sprites of the bar, images and bed. Each test gets a fresh Bedroom after GameMaster's
 * statics are reset. Dispose ends the three pickups, because the tests expect pickups to outlive
 * scene loads, including the load that the next test's Bedroom starts with.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The bedroom's scripts as the engine runs them, on the scene that the example builds. All tests
/// stay in this one class, so that xunit runs them one at a time over GameMaster's static state.
/// </summary>
public class BedroomTests : IDisposable
{
    readonly Bedroom room;

    public BedroomTests()
    {
        // These fields are static and would otherwise carry one test's slots and flags into the
        // next.
        GameMaster.buttonArray = new int[2, 7];
        GameMaster.isOK = false;
        GameMaster.BedRoomClass = new BedRoom();
        room = new Bedroom();
    }

    public void Dispose()
    {
        // Destroy returns at once for an object already ended, so a pickup collected during the
        // test is skipped.
        UnityEngine.Object.Destroy(room.matches);
        UnityEngine.Object.Destroy(room.pictureKey);
        UnityEngine.Object.Destroy(room.vatChung);
    }

    static void Run(float seconds)
    {
        // Rounds to whole frames, so 0.1 gives one frame, 0.4 four and 2 twenty, even when seconds
        // / 0.1f lands a little under a whole number.
        for (int frame = 0; frame < Math.Round(seconds / 0.1f); frame++)
        {
            Engine.Frame(0.1f);
        }
    }

    void Select(int slot)
    {
        // The tests check the bar only after the frame that follows the click.
        room.slots[slot].GetComponent<ButtonEvent>().ButtonSelect(slot);
        Run(0.1f);
    }

    static int[] Row(int row)
    {
        return Enumerable.Range(0, 7).Select(x => GameMaster.buttonArray[row, x]).ToArray();
    }

    static bool Flag(string name)
    {
        return (bool)typeof(BedRoom).GetField(name).GetValue(GameMaster.BedRoomClass);
    }

    [Fact]
    public void SelectingASlotMakesItTheOnlyOneOutlined()
    {
        Select(2);
        // Row 0 is one-hot, so only slot 2 holds 1.
        Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0 }, Row(0));
        var distances = room.slots.Select(s => s.GetComponent<Outline>().effectDistance).ToArray();
        Assert.Equal(new Vector2(3, 3), distances[2]);
        Assert.All(distances.Where((d, x) => x != 2), d => Assert.Equal(new Vector2(0, 0), d));

        // Passing 7, one past the last slot, is expected to clear every selection and every
        // outline.
        room.slots[0].GetComponent<ButtonEvent>().ButtonSelect(7);
        Run(0.1f);
        Assert.Equal(new int[7], Row(0));
        Assert.All(room.slots, s => Assert.Equal(new Vector2(0, 0), s.GetComponent<Outline>().effectDistance));
    }

    [Fact]
    public void OccupiedSlotsShowTheirItemAndAUsedOneIsBlanked()
    {
        GameMaster.buttonArray[1, 0] = 1;
        GameMaster.buttonArray[1, 4] = 10;
        Run(0.1f);
        // Item code n shows spriteList[n - 1]: code 1 gives entry 0 and code 10 gives entry 9.
        Assert.Same(room.bar.spriteList[0], room.images[0].sprite);
        Assert.Same(room.bar.spriteList[9], room.images[4].sprite);
        Assert.Equal(255, room.images[4].color.a);

        // With the clock clicked, selecting slot 0 with code 1 uses the item, so its image loses
        // its sprite and becomes transparent.
        GameMaster.BedRoomClass.isClockClick = true;
        Select(0);
        Assert.Null(room.images[0].sprite);
        Assert.Equal(0, room.images[0].color.a);
    }

    [Theory]
    [InlineData(1, "isClockClick", "isClockClose")]
    [InlineData(5, "isCabinetClick", "isRightCabinetClose")]
    [InlineData(9, "isSapCabinetClick", "isSapCabinetAppear")]
    [InlineData(2, "isLampClick", "isLampHadLight")]
    [InlineData(4, "isKetSatClicked", "isKetSatClose")]
    public void UsingTheRightItemOnAClickedObjectChangesItAndUsesTheItem(int code, string click, string result)
    {
        // Selecting the item before its object is clicked changes nothing. Once the click flag is
        // set, the next frame is expected to empty slot 3 and flip the result flag; for example,
        // code 1 with isClockClick turns isClockClose from true to false.
        bool before = Flag(result);
        GameMaster.buttonArray[1, 3] = code;
        Select(3);
        Assert.Equal(code, GameMaster.buttonArray[1, 3]);
        Assert.Equal(before, Flag(result));

        typeof(BedRoom).GetField(click).SetValue(GameMaster.BedRoomClass, true);
        Run(0.1f);
        Assert.Equal(0, GameMaster.buttonArray[1, 3]);
        Assert.Equal(!before, Flag(result));
    }

    [Fact]
    public void TheDoorOpensOnlyOnceTheVatChungIsHeld()
    {
        // Code 4 on the clicked door alone only sets isHienThiVatChungDialog and keeps the item.
        // Once code 7 sits in slot 1, two frames open the door and use up code 4 while keeping
        // code 7.
        GameMaster.buttonArray[1, 0] = 4;
        GameMaster.BedRoomClass.isDoorClick = true;
        Select(0);
        Assert.True(GameMaster.BedRoomClass.isHienThiVatChungDialog);
        Assert.True(GameMaster.BedRoomClass.isDoorClose);
        Assert.Equal(4, GameMaster.buttonArray[1, 0]);

        GameMaster.buttonArray[1, 1] = 7;
        Run(0.2f);
        Assert.False(GameMaster.BedRoomClass.isDoorClose);
        Assert.Equal(new[] { 0, 7, 0, 0, 0, 0, 0 }, Row(1));
    }

    [Theory]
    [InlineData(3, 8)]
    [InlineData(8, 3)]
    public void SelectingMatchesAndTheirPairInTurnCombinesThem(int first, int second)
    {
        // Codes 3 and 8 combine in either order into code 9 in the slot selected second, which
        // then shows spriteList[8], and the first slot is emptied.
        GameMaster.buttonArray[1, 1] = first;
        GameMaster.buttonArray[1, 5] = second;
        Select(1);
        Select(5);
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 9, 0 }, Row(1));
        Assert.Null(room.images[1].sprite);
        Assert.Same(room.bar.spriteList[8], room.images[5].sprite);
    }

    [Fact]
    public void TheArrowSlidesTheBarDownThenUp()
    {
        var bar = room.bar.GetComponent<RectTransform>();
        // A second of frames leaves the bar at the height of 210 that BuildScene gave it.
        Run(1);
        Assert.Equal(210, bar.localPosition.y);

        room.goDown.GoDownStart();
        Run(0.1f);
        // After one frame the bar sits between the ends, so it eases toward 150 rather than
        // jumping; two more seconds settle it within 0.01.
        Assert.InRange(bar.localPosition.y, 151, 209);
        Run(2);
        Assert.Equal(150, bar.localPosition.y, 0.01);
        Assert.Same(room.goDown.UpArrow, room.arrow.sprite);

        room.goDown.GoDownStart();
        Run(2);
        Assert.Equal(210, bar.localPosition.y, 0.01);
        Assert.Same(room.goDown.DownArrow, room.arrow.sprite);
    }

    [Theory]
    [InlineData("matches", 3)]
    [InlineData("pictureKey", 4)]
    [InlineData("vatChung", 7)]
    public void APickupGoesToTheFirstEmptySlotAndLeavesTheRoom(string name, int code)
    {
        var pickup = new[] { room.matches, room.pictureKey, room.vatChung }.First(o => o.name == name);
        // With all seven slots full, the first click should leave the pickup in place. After slots
        // 1 and 2 are freed, the second click fills slot 1. SendMessage skips an ended object, so
        // the third click cannot put a copy in slot 2.
        for (int x = 0; x < 7; x++)
        {
            GameMaster.buttonArray[1, x] = 1;
        }
        pickup.SendMessage("OnMouseDown");
        GameMaster.buttonArray[1, 1] = 0;
        GameMaster.buttonArray[1, 2] = 0;
        pickup.SendMessage("OnMouseDown");
        pickup.SendMessage("OnMouseDown");
        Assert.Equal(new[] { 1, code, 0, 1, 1, 1, 1 }, Row(1));
    }

    [Theory]
    [InlineData("Assets/Scenes/Kitchen.unity", true, 3)]
    [InlineData(Bedroom.ScenePath, false, 3)]
    [InlineData(Bedroom.ScenePath, true, 0)]
    public void APickupOutlivesSceneLoadsUntilItsRoomIsLoadedWithTheDoorOpen(string path, bool doorOpen, int stored)
    {
        // The first load ends the bar and bed but is expected to leave matches. Only the bedroom
        // loaded with the door open should end it, so its click then stores nothing in slot 0.
        SceneManager.LoadScene("Assets/Scenes/Kitchen.unity");
        GameMaster.BedRoomClass.isDoorClose = !doorOpen;
        SceneManager.LoadScene(path);
        room.matches.SendMessage("OnMouseDown");
        Assert.Equal(stored, GameMaster.buttonArray[1, 0]);
    }

    [Fact]
    public void TheBedGivesTheVatChungOnTheSecondClickOnly()
    {
        // The first click shows chuaLay only after a frame. The second click gives code 7 to the
        // first empty slot, slot 1, and shows daLay, which turns back to BanDau on the sixth frame
        // after that click.
        GameMaster.isOK = true;
        GameMaster.buttonArray[1, 0] = 1;
        room.bed.SendMessage("OnMouseDown");
        Assert.Equal("BanDau", room.bedSprite.sprite.name);
        Run(0.1f);
        Assert.Equal("chuaLay", room.bedSprite.sprite.name);

        room.bed.SendMessage("OnMouseDown");
        Run(0.1f);
        Assert.Equal("daLay", room.bedSprite.sprite.name);
        Assert.Equal(new[] { 1, 7, 0, 0, 0, 0, 0 }, Row(1));
        Run(0.4f);
        Assert.Equal("daLay", room.bedSprite.sprite.name);
        Run(0.1f);
        Assert.Equal("BanDau", room.bedSprite.sprite.name);

        // Later clicks give no second item and leave the sprite at BanDau.
        room.bed.SendMessage("OnMouseDown");
        Run(0.2f);
        room.bed.SendMessage("OnMouseDown");
        Run(0.2f);
        Assert.Equal("BanDau", room.bedSprite.sprite.name);
        Assert.Equal(new[] { 1, 7, 0, 0, 0, 0, 0 }, Row(1));
    }

    [Fact]
    public void TheBedKeepsTheVatChungUntilASlotIsFree()
    {
        GameMaster.isOK = true;
        for (int x = 0; x < 7; x++)
        {
            GameMaster.buttonArray[1, x] = 1;
        }
        // With every slot full, the second click keeps chuaLay and gives nothing; once slot 6 is
        // freed, the next click puts code 7 there.
        room.bed.SendMessage("OnMouseDown");
        Run(0.1f);
        room.bed.SendMessage("OnMouseDown");
        Run(0.1f);
        Assert.Equal("chuaLay", room.bedSprite.sprite.name);

        GameMaster.buttonArray[1, 6] = 0;
        room.bed.SendMessage("OnMouseDown");
        Run(0.1f);
        Assert.Equal("daLay", room.bedSprite.sprite.name);
        Assert.Equal(7, GameMaster.buttonArray[1, 6]);
    }

    [Theory]
    [InlineData(false, false)]
    [InlineData(true, true)]
    public void TheBedIgnoresClicksBeforeIsOKOrOverTheUI(bool isOK, bool overUI)
    {
        // Each guard alone is expected to block the click: isOK still false, or the pointer over
        // the UI.
        GameMaster.isOK = isOK;
        EventSystem.current.pointerOverGameObject = overUI;
        room.bed.SendMessage("OnMouseDown");
        Run(0.1f);
        Assert.Equal("BanDau", room.bedSprite.sprite.name);
    }
}
