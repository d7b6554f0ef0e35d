/// <summary>
/// The ship's cargo of aliens, shared by every script that picks up, places or loses them.
/// </summary>
public class aliens
{
    public static int nbaliens;
}
