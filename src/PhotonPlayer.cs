/// <summary>
/// This player's place in the multiplayer room, set by PhotonRoom on joining.
/// </summary>
public class PhotonPlayer
{
    /// <summary>
    /// The room's player count when this player joined, so 1 for the first player.
    /// </summary>
    public static int myNumberInRoom;
    /// <summary>
    /// Each player's last score, indexed by player number.
    /// </summary>
    public static int[] scores;
}
