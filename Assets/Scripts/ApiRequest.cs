using System.Collections.Generic;
using System.Text;
using MiniJSON;
using UnityEngine;

/// <summary>
/// A request to the game server's API: POSTs its fields as one JSON object to the server's API of that name.
/// </summary>
public class ApiRequest
{
    // 服务器地址, shared by every API
    public static string ServerUrl = "http://127.0.0.1:8080/";

    private WWW m_www;

    protected void Post(string api, Dictionary<string, object> fields)
    {
        m_www = new WWW(ServerUrl + api, Encoding.UTF8.GetBytes(Json.Serialize(fields)));
    }

    /**
     * 没有申请在进行中
     */
    public bool isComplete()
    {
        return m_www == null || m_www.isDone;
    }
}
