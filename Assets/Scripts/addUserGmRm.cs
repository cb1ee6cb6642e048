using System.Collections.Generic;

/// <summary>
/// API: adds to the user's game money and real money; a negative amount spends it.
/// </summary>
public class addUserGmRm : ApiRequest
{
    public class requestData
    {
        public string userId;
        public int gameMoney;
        public int realMoney;
    }

    public void request(requestData data)
    {
        Post("addUserGmRm", new Dictionary<string, object> { { "userId", data.userId }, { "gameMoney", data.gameMoney }, { "realMoney", data.realMoney } });
    }
}
