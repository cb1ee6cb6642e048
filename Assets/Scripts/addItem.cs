using System.Collections.Generic;

/// <summary>
/// API: gives the user an item.
/// </summary>
public class addItem : ApiRequest
{
    public void request(string userId, int itemType, string itemCode, int count)
    {
        Post("addItem", new Dictionary<string, object> { { "userId", userId }, { "itemType", itemType }, { "itemCode", itemCode }, { "count", count } });
    }
}
