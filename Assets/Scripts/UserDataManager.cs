/// <summary>
/// The player's data: the user id and the balance of real money.
/// </summary>
public class UserDataManager
{
    private static UserDataManager m_instance = new UserDataManager();

    public string UserID;
    public int RealMoney;

    public static UserDataManager GetInstance()
    {
        return m_instance;
    }
}
