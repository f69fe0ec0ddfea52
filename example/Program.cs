// The start: does the engine's part for the bedroom's scripts through the stand-in in
// stubs/UnityEngine, reading one command a line and printing what the scripts left after it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the bedroom once, then runs one command for each non-blank line: click, slot, arrow,
// wait, load, set or give. After each command it steps the engine in 0.1-second frames and prints
// one status line with the item code in each slot, the outlined slots, each slot image's sprite,
// the bar's height and arrow sprite, the bed's sprite and every flag that is true. Commands act on
// GameMaster's static state, which the scripts share, so effects carry from line to line.
var room = new Bedroom();
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    // Every command but wait is followed by one frame; wait 0.5 gives five frames, and wait 0
    // gives none.
    float seconds = 0.1f;
    try
    {
        switch (words[0])
        {
            case "click":
                // An unknown name makes First throw InvalidOperationException, which the catch
                // below reports.
                var target = new[] { room.matches, room.pictureKey, room.vatChung, room.bed }
                    .First(o => o.name == words[1]);
                // A third word ui makes the click count as over the UI; a click without it clears
                // that.
                EventSystem.current.pointerOverGameObject = words.Length > 2 && words[2] == "ui";
                target.SendMessage("OnMouseDown");
                break;
            case "slot":
                room.slots[int.Parse(words[1])].GetComponent<ButtonEvent>().ButtonSelect(int.Parse(words[1]));
                break;
            case "arrow":
                room.goDown.GoDownStart();
                break;
            case "wait":
                seconds = float.Parse(words[1]);
                break;
            case "load":
                SceneManager.LoadScene(words[1]);
                if (words[1] == Bedroom.ScenePath)
                {
                    room.BuildScene();
                }
                break;
            case "set":
                if (words[1] == "isOK")
                {
                    GameMaster.isOK = true;
                }
                else
                {
                    // An unknown field name makes GetField return null, so SetValue throws
                    // NullReferenceException.
                    typeof(BedRoom).GetField(words[1]).SetValue(GameMaster.BedRoomClass, true);
                }
                break;
            case "give":
                for (int x = 0; x < 7; x++)
                {
                    // With all seven slots full, the code is dropped.
                    if (GameMaster.buttonArray[1, x] == 0)
                    {
                        GameMaster.buttonArray[1, x] = int.Parse(words[1]);
                        break;
                    }
                }
                break;
            default:
                throw new FormatException();
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidOperationException || e is NullReferenceException)
    {
        // Only these four exception kinds, from a bad command, name or number, are caught; any
        // other ends the program.
        Console.WriteLine("unknown command or object: " + line);
        continue;
    }
    // The 0.01 margin absorbs float drift: for seconds 0.1, t=0 runs a frame and t=0.1 is not
    // below 0.09.
    for (float t = 0; t < seconds - 0.01f; t += 0.1f)
    {
        Engine.Frame(0.1f);
    }

    var codes = Enumerable.Range(0, 7).Select(x => GameMaster.buttonArray[1, x]);
    var outlined = Enumerable.Range(0, 7).Where(x => room.slots[x].GetComponent<Outline>().effectDistance.x > 0);
    var flags = typeof(BedRoom).GetFields().Where(f => (bool)f.GetValue(GameMaster.BedRoomClass)).Select(f => f.Name);
    Console.WriteLine("slots " + string.Join(" ", codes) + " | outlined " + string.Join(" ", outlined.Select(x => x.ToString()).DefaultIfEmpty("-"))
        + " | images " + string.Join(" ", room.images.Select(i => i.sprite?.name ?? "-"))
        + " | bar y " + Math.Round(room.bar.GetComponent<RectTransform>().localPosition.y) + " " + room.arrow.sprite.name
        + " | bed " + room.bedSprite.sprite.name
        + " | " + string.Join(" ", (GameMaster.isOK ? new[] { "isOK" } : new string[0]).Concat(flags)));
}
