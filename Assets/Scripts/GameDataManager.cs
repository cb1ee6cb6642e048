/// <summary>
/// The game's state: MembershipFlag is set by the game's login, and the server requests wait for it.
/// </summary>
public class GameDataManager
{
    private static GameDataManager m_instance = new GameDataManager();

    public bool MembershipFlag = false;

    public static GameDataManager GetInstance()
    {
        return m_instance;
    }
}
