/// <summary>
/// The game's shared state, read and written by the inventory bar, the pickups and the rooms.
/// </summary>
public class GameMaster
{
    /// <summary>
    /// Row 0 is the one-hot slot selection; row 1 holds the item code in each of the seven slots,
    /// 0 for an empty slot.
    /// </summary>
    public static int[,] buttonArray = new int[2, 7];
    public static bool isOK = false;
    public static BedRoom BedRoomClass = new BedRoom();
}
