/*
 * Turns each message from the GAIA library, given as a string-keyed dictionary, into a typed
 * result object and hands it to the handler method of the same name. Call reads the API name,
 * GetResult builds the nested class "Result_" plus that name by passing it the whole dictionary,
 * and Call then invokes the non-public instance method with that name on the runtime type. Every
 * handler here is virtual and only logs an error, so a subclass overrides the ones it receives.
 * The result classes form a chain: Result_Handler reads Status, Result_Http adds HttpStatus, and
 * Result_Json, Result_People and the per-API classes read further keys and set a success flag from
 * one expected HTTP code.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// GAIAライブラリからのメッセージ受信に対して、イベント型割り当てを行います。
/// 各実装クラスの名前がGAIAライブラリからのメッセージに対応しています。
/// </summary>
public class GaiaCallback : IGaiaCallback
{
  /// <summary>
  /// Dictionary key that holds the API name. Its value must match both a handler method name and
  /// the suffix of a nested Result_ class, because GetResult and Call pair them by string alone.
  /// </summary>
  public const string PARAMETER_API_NAME = "ApiName";

  /// <summary>
  /// Gaiaプラットフォームユーザー認証で使用します。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void PlatformLogin( Result_PlatformLogin iResult )
  {
    // Base behaviour for every handler: MethodBase.GetCurrentMethod().Name yields the handler's
    // own name, for example "PlatformLogin", so the log shows which API arrived without an
    // override.
    Gaia.Error( "{0}() is not override.", MethodBase.GetCurrentMethod().Name );
  }

  /// <summary>
  /// This name must stay identical to the ApiName string and to the Result_SetAppdata suffix.
  /// Renaming either side breaks dispatch at run time, not at compile time.
  /// </summary>
  protected virtual void SetAppdata(Result_SetAppdata iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetAppdata(Result_GetAppdata iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void DeleteAppdata(Result_DeleteAppdata iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetPaymentId(Result_GetPaymentId iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetPaymentStatus(Result_GetPaymentStatus iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetCoin(Result_GetCoin iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void DoVirtualCurrency(Result_DoVirtualCurrency iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// GAIAが提供しているAPIのみ使用できる、外部サーバー APIアクセスメソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void ApiRequestGet(Result_ApiRequestGet iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// GAIAが提供しているAPIのみ使用できる、外部サーバー APIアクセスメソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void ApiRequestPost(Result_ApiRequestPost iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// GAIAが提供しているAPIのみ使用できる、外部サーバー APIアクセスメソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void ApiRequestPut(Result_ApiRequestPut iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// GAIAが提供しているAPIのみ使用できる、外部サーバー APIアクセスメソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void ApiRequestDelete(Result_ApiRequestDelete iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetFriendList(Result_GetFriendList iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserBasicInfoSelf(Result_GetUserBasicInfoSelf iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserBasicInfoFriend(Result_GetUserBasicInfoFriend iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserProfileSelf(Result_GetUserProfileSelf iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserProfileFriend(Result_GetUserProfileFriend iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserThumbnailUrlFriend(Result_GetUserThumbnailUrlFriend iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetDesignatedUserBasicInfo(Result_GetDesignatedUserBasicInfo iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetDesignatedUserProfile(Result_GetDesignatedUserProfile iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserBasicInfoFriends(Result_GetUserBasicInfoFriends iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// ユーザーの取得メソッドです。
  /// </summary>
  /// <param name="iResult">
  /// 返却される情報です。</param>
  protected virtual void GetUserProfileFriends(Result_GetUserProfileFriends iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// Receives a Result_Json subclass, so the handler gets the raw JSON text and does its own
  /// parsing.
  /// </summary>
  protected virtual void SetActivity(Result_SetActivity iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void SetMessage(Result_SetMessage iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetFreeWordByGroup(Result_GetFreeWordByGroup iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetFreeWordByGroupId(Result_GetFreeWordByGroupId iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void SetFreeWord(Result_SetFreeWord iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void DeleteFreeWord(Result_DeleteFreeWord iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// Like the other reject-list and free-word handlers, this one gets only HTTP status, Status and
  /// the unparsed JSON string.
  /// </summary>
  protected virtual void GetSelfRejectList(Result_GetSelfRejectList iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetPersonRejectList(Result_GetPersonRejectList iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void IsSelfRejectedByApp(Result_IsSelfRejectedByApp iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetAppRejectInfo(Result_GetAppRejectInfo iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void GetScore(Result_GetScore iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  protected virtual void PostScore(Result_PostScore iResult)
  {
    Gaia.Error("{0}() is not override.", MethodBase.GetCurrentMethod().Name);
  }

  /// <summary>
  /// 文字列からメソッドに紐づいた返却クラスに変換を行います。
  /// </summary>
  /// <param name="iParameters">
  /// メソッド名を含む受信情報。</param>
  /// <returns>
  /// 返却クラス。</returns>
  public static object GetResult(Dictionary<string, object> iParameters)
  {
    // Builds the type name from the API name, e.g. "GetCoin" gives "Result_GetCoin". GetNestedType
    // without flags finds public nested types only, and every Result_ class here is public. An
    // unknown name makes it return null, and Activator.CreateInstance then throws. A missing
    // ApiName key throws KeyNotFoundException.
    Type tType = typeof(GaiaCallback).GetNestedType("Result_" + (string)iParameters[PARAMETER_API_NAME]);
    // The dictionary is passed as the single constructor argument, so the constructor taking
    // Dictionary<string, object> is chosen. Each Result_ class declares one. Any key or cast
    // failure inside that constructor surfaces here.
    return Activator.CreateInstance(tType, iParameters);
  }

  //****************************************************************

  /// <summary>
  /// 実行を行います。
  /// </summary>
  /// <param name="iParameters">
  /// 実行に必要な情報。</param>
  public void Call(Dictionary<string, object> iParameters)
  {
    // ApiName分解
    string tApiName = (string)iParameters[PARAMETER_API_NAME];

    // 返却クラス作成
    BindingFlags tBindingFlags
        = BindingFlags.InvokeMethod
        | BindingFlags.NonPublic
        | BindingFlags.Instance;
    // The result is built before the handler is looked up, so a malformed message fails before any
    // handler code runs. The one-element array matches the single parameter every handler takes.
    object[] tParameter = new[] { GetResult(iParameters) };

    // 返却を実施
    GetType().InvokeMember(tApiName, tBindingFlags, null, this, tParameter);
  }

  //****************************************************************
  // 戻り値用クラス

  /// <summary>
  /// 受信結果を取得できるクラスです。
  /// </summary>
  public class Result_Listener
  {
    /// <summary>
    /// Holds only the "Code" entry. This class does not derive from Result_Handler, so its messages
    /// need neither Status nor HttpStatus.
    /// </summary>
    private string mCode;

    public Result_Listener(Dictionary<string, object> iParameters)
    {
      mCode = (string)iParameters["Code"];
    }

    //==========================================================================

    public string GetCode()
    {
      return mCode;
    }
  }

  /// <summary>
  /// GAIAからの返却結果を格納できるクラスです。
  /// </summary>
  public class Result_Handler
  {
    private string mStatus;

    public Result_Handler(Dictionary<string, object> iParameters)
    {
      // Every HTTP-based result reads this key first through the base constructor. A message
      // without "Status" throws before any subclass field is set.
      mStatus = (string)iParameters["Status"];
    }

    public string GetStatus()
    {
      return mStatus;
    }
  }

  /// <summary>
  /// WEBAPIからの返却結果を格納できるクラスです。
  /// </summary>
  public class Result_Http : Result_Handler
  {
    private int mHttpStatus;

    public Result_Http(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // The value arrives as a boxed long, and a boxed value can only be unboxed to its exact
      // type. Unboxing to long first and then narrowing avoids an InvalidCastException. A boxed
      // 200L becomes 200.
      mHttpStatus = (int)(long)iParameters["HttpStatus"];
    }

    public int GetHttpStatus()
    {
      return mHttpStatus;
    }
  }

  /// <summary>
  /// Peopleの返却結果が格納されているクラスです。
  /// </summary>
  public class Result_People : Result_Http
  {
    private bool mResult;
    private int mItemsPerPage;
    private int mStartIndex;
    private int mTotalResults;
    private GaiaTypes.PeopleData[] mPeoples;

    public Result_People(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Success means exactly 200. Parsing below still runs when it is false, so a failed reply
      // must still carry every key read here.
      mResult = GetHttpStatus() == 200;
      mItemsPerPage = (int)(long)iParameters["ItemsPerPage"];
      mStartIndex = (int)(long)iParameters["StartIndex"];
      mTotalResults = (int)(long)iParameters["TotalResults"];

      // "Length" gives the number of people. Person i's fields sit under keys prefixed by the
      // index, e.g. i = 1 reads "1_DisplayName" and "1_Id". A Length of 0 gives an empty array,
      // not null.
      int tCount = (int)(long)iParameters["Length"];
      mPeoples = new GaiaTypes.PeopleData[tCount];
      for (int i=0; i<tCount; ++i)
      {
        mPeoples[i] = new GaiaTypes.PeopleData();
        mPeoples[i].SetAboundMe((string)iParameters[string.Format("{0}_AboundMe", i)]);
        DateTime tTmp;
        // Birthday is set only when DateTime.TryParse succeeds under the current culture. An
        // unparsable or null string leaves the PeopleData birthday unset, and no exception is
        // raised.
        if (DateTime.TryParse((string)iParameters[string.Format("{0}_Birthday", i)], out tTmp))
        {
          mPeoples[i].SetBirthday(tTmp);
        }        
        mPeoples[i].SetBloodType((string)iParameters[string.Format("{0}_BloodType", i)]);
        mPeoples[i].SetDisplayName((string)iParameters[string.Format("{0}_DisplayName", i)]);
        mPeoples[i].SetGender((string)iParameters[string.Format("{0}_Gender", i)]);
        // HasApp must arrive as a boxed bool. Unlike the string fields, a null here would throw
        // when unboxed.
        mPeoples[i].SetHasApp((bool)iParameters[string.Format("{0}_HasApp", i)]);
        mPeoples[i].SetId((string)iParameters[string.Format("{0}_Id", i)]);
        mPeoples[i].SetJobType((string)iParameters[string.Format("{0}_JobType", i)]);
        mPeoples[i].SetNickname((string)iParameters[string.Format("{0}_Nickname", i)]);
        mPeoples[i].SetProfileUrl((string)iParameters[string.Format("{0}_ProfileUrl", i)]);
        mPeoples[i].SetThumbnailUrl((string)iParameters[string.Format("{0}_ThumbnailUrl", i)]);
      }
    }

    //==========================================================================

    public bool GetResult()
    {
      return mResult;
    }

    public int GetItemsPerPage()
    {
      return mItemsPerPage;
    }

    public int GetStartIndex()
    {
      return mStartIndex;
    }

    public int GetTotalResults()
    {
      return mTotalResults;
    }

    public GaiaTypes.PeopleData[] GetPeoples()
    {
      // Returns the stored array itself, so changes a caller makes to its elements are visible
      // through this result object.
      return mPeoples;
    }
  }

  //============================================================================

  /// <summary>
  /// Gaiaプラットフォームユーザー認証結果の返却時に使用します。
  /// </summary>
  public class Result_PlatformLogin : Result_Listener
  {
    /// <summary>
    /// Login results expose only the Code string and no HTTP status or success flag.
    /// </summary>
    public Result_PlatformLogin(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  public class Result_SetAppdata : Result_Http
  {
    private bool mResult;

    public Result_SetAppdata(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Success codes differ by API: setting app data expects 201, reading it 200 and deleting it
      // 202.
      mResult = GetHttpStatus() == 201;
    }

    public bool GetResult()
    {
      return mResult;
    }
  }

  public class Result_GetAppdata : Result_Http
  {
    private bool mResult;
    private Dictionary<string, string>[] mDataMaps;

    public Result_GetAppdata(Dictionary<string, object> iParameters) : base(iParameters)
    {
      mResult = GetHttpStatus() == 200;
      // Stays null unless the status is 200, so GetDataMaps returns null on failure. Callers
      // should test GetResult before using it.
      mDataMaps = null;
      if (mResult)
      {
        // DataMaps is read as a list of dictionaries, and each entry is copied into a new
        // string-to-string map. For example, [{"level":"3"}] gives mDataMaps[0]["level"] == "3". A
        // non-string value throws InvalidCastException, while a null value is kept as null.
        List<object> tDataMaps = (List<object>)iParameters["DataMaps"];
        mDataMaps = new Dictionary<string, string>[tDataMaps.Count];
        // ic holds the element count once, and it matches the array length allocated above.
        for ( int i=0, ic=tDataMaps.Count; i<ic; ++i )
        {
          mDataMaps[i] = new Dictionary<string, string>();
          foreach (KeyValuePair<string, object> j in (Dictionary<string, object>)tDataMaps[i])
          {
            mDataMaps[i].Add(j.Key, (string)j.Value);
          }
        }
      }
    }

    public bool GetResult()
    {
      return mResult;
    }

    public Dictionary<string, string>[] GetDataMaps()
    {
      return mDataMaps;
    }
  }

  public class Result_DeleteAppdata : Result_Http
  {
    private bool mResult;

    public Result_DeleteAppdata(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Deleting app data counts as successful only on 202 Accepted. A 200 or 204 reply leaves
      // GetResult false.
      mResult = GetHttpStatus() == 202;
    }

    public bool GetResult()
    {
      return mResult;
    }
  }

  public class Result_GetPaymentId : Result_Http
  {
    private bool mResult;
    private string mPaymentId;

    public Result_GetPaymentId(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Payment ID creation expects 201. PaymentId is read whatever the status, so the key must be
      // present even on failure.
      mResult = GetHttpStatus() == 201;
      mPaymentId = (string)iParameters["PaymentId"];
    }

    public bool GetResult()
    {
      return mResult;
    }

    public string GetPaymentId()
    {
      return mPaymentId;
    }
  }

  public class Result_GetPaymentStatus : Result_Http
  {
    private bool mResult;
    private int mPaymentStatus;    

    public Result_GetPaymentStatus(Dictionary<string, object> iParameters) : base(iParameters)
    {
      mResult = GetHttpStatus() == 200;
      // Read as a number in the same boxed-long way as HttpStatus. Its values are passed through
      // unchanged.
      mPaymentStatus = (int)(long)iParameters["PaymentStatus"];
    }

    public bool GetResult()
    {
      return mResult;
    }

    public int GetPaymentStatus()
    {
      return mPaymentStatus;
    }
  }

  public class Result_GetCoin : Result_Http
  {
    private bool mResult;
    private int mCoin;

    public Result_GetCoin(Dictionary<string, object> iParameters) : base(iParameters)
    {
      mResult = GetHttpStatus() == 200;
      // The coin count is read regardless of status, so GetCoin can hold a value even when
      // GetResult is false.
      mCoin = (int)(long)iParameters["Coin"];
    }

    public bool GetResult()
    {
      return mResult;
    }

    public int GetCoin()
    {
      return mCoin;
    }
  }

  public class Result_DoVirtualCurrency : Result_Http
  {
    private bool mResult;

    public Result_DoVirtualCurrency(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Only the success flag is derived, from a 201 reply. No body fields are read for this API.
      mResult = GetHttpStatus() == 201;
    }

    public bool GetResult()
    {
      return mResult;
    }
  }


  /// <summary>
  /// Json受信結果の返却時に使用します。
  /// </summary>
  public class Result_Json : Result_Http
  {
    /// <summary>
    /// Keeps the body as the raw JSON string without parsing. This class sets no success flag, so
    /// callers judge the outcome from GetHttpStatus or GetStatus.
    /// </summary>
    private string mJsonString;

    public Result_Json(Dictionary<string, object> iParameters) : base(iParameters)
    {
      mJsonString = (string)iParameters["JsonString"];
    }

    //==========================================================================

    public string GetJsonString()
    {
      return mJsonString;
    }
  }

  /// <summary>
  /// GETによる結果返却時に使用します。
  /// </summary>
  public class Result_ApiRequestGet : Result_Json
  {
    /// <summary>
    /// Adds nothing to Result_Json. It exists so GetResult can find a type named after the
    /// ApiRequestGet API.
    /// </summary>
    public Result_ApiRequestGet(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// POSTによる結果返却時に使用します。
  /// </summary>
  public class Result_ApiRequestPost : Result_Json
  {
    public Result_ApiRequestPost(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// PUTによる結果返却時に使用します。
  /// </summary>
  public class Result_ApiRequestPut : Result_Json
  {
    public Result_ApiRequestPut(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// DELETEによる結果返却時に使用します。
  /// </summary>
  public class Result_ApiRequestDelete : Result_Json
  {
    public Result_ApiRequestDelete(Dictionary<string, object> iParameters) : base(iParameters) { }
  }
  //============================================================================

  /// <summary>
  /// GetFriendList()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetFriendList : Result_People
  {
    /// <summary>
    /// Each Result_People subclass adds no fields. The name only lets GetResult match the API, and
    /// success means a 200 reply.
    /// </summary>
    public Result_GetFriendList(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserBasicInfoSelf()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserBasicInfoSelf : Result_People
  {
    public Result_GetUserBasicInfoSelf(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserBasicInfoFriend()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserBasicInfoFriend : Result_People
  {
    public Result_GetUserBasicInfoFriend(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserProfileSelf()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserProfileSelf : Result_People
  {
    public Result_GetUserProfileSelf(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserProfileFriend()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserProfileFriend : Result_People
  {
    public Result_GetUserProfileFriend(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserThumbnailUrlFriend()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserThumbnailUrlFriend : Result_People
  {
    public Result_GetUserThumbnailUrlFriend(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetDesignatedUserBasicInfo()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetDesignatedUserBasicInfo : Result_People
  {
    public Result_GetDesignatedUserBasicInfo(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetDesignatedUserProfile()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetDesignatedUserProfile : Result_People
  {
    public Result_GetDesignatedUserProfile(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserBasicInfoFriends()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserBasicInfoFriends : Result_People
  {
    public Result_GetUserBasicInfoFriends(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetUserProfileFriends()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetUserProfileFriends : Result_People
  {
    public Result_GetUserProfileFriends(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// SetActivity()の返却に成功した場合使用します。
  /// </summary>
  public class Result_SetActivity : Result_Json
  {
    /// <summary>
    /// Like the other Result_Json subclasses below, this exists only to give the API a matching
    /// type name.
    /// </summary>
    public Result_SetActivity(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// SetMessage()の返却に成功した場合使用します。
  /// </summary>
  public class Result_SetMessage : Result_Json
  {
    public Result_SetMessage(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetFreeWordByGroup()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetFreeWordByGroup : Result_Json
  {
    public Result_GetFreeWordByGroup(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetFreeWordByGroupId()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetFreeWordByGroupId : Result_Json
  {
    public Result_GetFreeWordByGroupId(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// SetFreeWord()の返却に成功した場合使用します。
  /// </summary>
  public class Result_SetFreeWord : Result_Json
  {
    public Result_SetFreeWord(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// DeleteFreeWord()の返却に成功した場合使用します。
  /// </summary>
  public class Result_DeleteFreeWord : Result_Json
  {
    public Result_DeleteFreeWord(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetSelfRejectList()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetSelfRejectList : Result_Json
  {
    public Result_GetSelfRejectList(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetPersonRejectList()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetPersonRejectList : Result_Json
  {
    public Result_GetPersonRejectList(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// IsSelfRejectedByApp()の返却に成功した場合使用します。
  /// </summary>
  public class Result_IsSelfRejectedByApp : Result_Json
  {
    public Result_IsSelfRejectedByApp(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  /// <summary>
  /// GetAppRejectInfo()の返却に成功した場合使用します。
  /// </summary>
  public class Result_GetAppRejectInfo : Result_Json
  {
    public Result_GetAppRejectInfo(Dictionary<string, object> iParameters) : base(iParameters) { }
  }

  public class Result_GetScore : Result_Http
  {
    private bool mResult;
    private string mId;
    private string mScore;
    private string mUpdated;

    public Result_GetScore(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Success means 200. Id, Score and Updated stay strings, so any numeric or date conversion
      // is left to the handler.
      mResult = GetHttpStatus() == 200;
      mId = (string)iParameters["Id"];
      mScore = (string)iParameters["Score"];
      mUpdated = (string)iParameters["Updated"];
    }

    public bool GetResult()
    {
      return mResult;
    }

    public string GetId()
    {
      return mId;
    }

    public string GetScore()
    {
      return mScore;
    }

    public string GetUpdated()
    {
      return mUpdated;
    }
  }

  public class Result_PostScore : Result_Http
  {
    private bool mResult;
    private string mId;
    private string mScore;
    private int mIshigh;
    private int mItemsPerPage;
    private int mStartIndex;
    private int mTotalResults;

    public Result_PostScore(Dictionary<string, object> iParameters) : base(iParameters)
    {
      // Posting a score expects 201. Score is kept as a string, while Ishigh and the paging fields
      // arrive as boxed longs and are narrowed to int as in Result_Http.
      mResult = GetHttpStatus() == 201;
      mId = (string)iParameters["Id"];
      mScore = (string)iParameters["Score"];
      mIshigh = (int)(long)iParameters["Ishigh"];
      mItemsPerPage = (int)(long)iParameters["ItemsPerPage"];
      mStartIndex = (int)(long)iParameters["StartIndex"];
      mTotalResults = (int)(long)iParameters["TotalResults"];      
    }

    public bool GetResult()
    {
      return mResult;
    }

    public string GetId()
    {
      return mId;
    }

    public string GetScore()
    {
      return mScore;
    }

    public int GetIshigh()
    {
      return mIshigh;
    }

    public int GetItemsPerPage()
    {
      return mItemsPerPage;
    }

    public int GetStartIndex()
    {
      return mStartIndex;
    }

    public int GetTotalResults()
    {
      return mTotalResults;
    }
  }
}
