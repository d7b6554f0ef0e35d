/// <summary>
/// The player's score, added to by pickups and planets and sent to the other players.
/// </summary>
public class score
{
    public static int scorecount;
}
