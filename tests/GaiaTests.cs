/*
 * Tests the Gaia SDK layer against GaiaUnityActivity, whose mCalls records each native call as
 * text such as "Method(args)". Three tables pair each query, each screen-opening call and each
 * async request with the text it must leave in mCalls. The same tables serve after the manager has
 * started and before it has, when nothing may reach Native at all. The other tests cover the
 * manager's life (start and stop, a second manager, a missing Android class), where logging goes,
 * the pay result flag, JSON payloads, answers dispatched by their ApiName, and JNI signature
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jp.co.mti.gaia.android.sdk.unity;
using MiniJSON;
using UnityEngine;
using Xunit;

public class GaiaTests : SceneTest
{
    /// <summary>
    /// AddComponent runs Awake at once, and most tests use the SDK right after this with no frame,
    /// so the manager has the SDK ready by the end of Awake.
    /// </summary>
    static GaiaManager AddManager()
    {
        return Scene.Add("GaiaManager").AddComponent<GaiaManager>();
    }

    /// <summary>
    /// Native answers each query with its own call text, so the one string checks both the native
    /// method reached and the value passed back.
    /// </summary>
    static readonly (string Native, Func<string> Query)[] Queries =
    {
        ("GetVersion()", Gaia.GetVersion), ("GetUserAgent()", Gaia.GetUserAgent), ("GetMemberId()", Gaia.GetMemberId),
        ("GetLoginTypeCode()", Gaia.GetLoginTypeCode), ("GetServerAddress()", Gaia.GetServerAddress), ("GetUserHeadImage()", Gaia.GetUserHeadImage),
        ("GetUserNiceName()", Gaia.GetUserNiceName), ("GetUserHeaderUrl()", Gaia.GetUserHeaderUrl), ("GetSettlementRealUrl()", Gaia.GetSettlementRealUrl),
        ("GetResourceString(title)", () => Gaia.GetResourceString("title")), ("GetNickname()", Gaia.GetNickname),
        ("GetAvatarThumbnailURL()", Gaia.GetAvatarThumbnailURL), ("GetMinimailUrl()", Gaia.GetMinimailUrl), ("GetFriendInviteUrl()", Gaia.GetFriendInviteUrl),
    };

    /// <summary>
    /// These calls return nothing, so each is checked by the last call Native recorded.
    /// </summary>
    static readonly (string Native, Action Show)[] Screens =
    {
        ("StartUpdaterService()", Gaia.StartUpdaterService), ("StartSubWebViewer(http://sub)", () => Gaia.StartSubWebViewer("http://sub")),
        ("StartDialogWebViewer(http://dialog)", () => Gaia.StartDialogWebViewer("http://dialog")), ("ShowLeaderBoard()", Gaia.ShowLeaderBoard),
        ("ShowLeaderBoardCategory(stage1)", () => Gaia.ShowLeaderBoardCategory("stage1")), ("ShowAchievement()", Gaia.ShowAchievement),
        ("ShowSapInfo()", Gaia.ShowSapInfo), ("ShowInviteFriendDialog()", Gaia.ShowInviteFriendDialog),
        ("ShowInviteFriendDialog(http://invite, subject, body)", () => Gaia.ShowInviteFriendDialog("http://invite", "subject", "body")),
    };

    /// <summary>
    /// Methods that return nothing are wrapped to return true so they fit the table. Several native
    /// names end in Async where the Gaia.Async method's does not, and bools are recorded as C#
    /// prints them, e.g. True and False.
    /// </summary>
    static readonly (string Native, Func<bool> Request)[] Requests =
    {
        ("SetAppdata(field, value)", () => Gaia.Async.SetAppdata("field", "value")), ("GetAppdata(field)", () => Gaia.Async.GetAppdata("field")),
        ("DeleteAppdata(field)", () => Gaia.Async.DeleteAppdata("field")), ("GetPaymentStatusAsync(pay1)", () => Gaia.Async.GetPaymentStatus("pay1")),
        ("GetCoin()", Gaia.Async.GetCoin), ("GetFriendListAsync(10, 20, True)", () => Gaia.Async.GetFriendList(10, 20, true)),
        ("GetUserBasicInfoSelfAsync()", Gaia.Async.GetUserBasicInfoSelf), ("GetUserBasicInfoFriendAsync(u1)", () => Gaia.Async.GetUserBasicInfoFriend("u1")),
        ("GetUserProfileSelfAsync()", Gaia.Async.GetUserProfileSelf), ("GetUserProfileFriendAsync(u1)", () => Gaia.Async.GetUserProfileFriend("u1")),
        ("GetUserThumbnailUrlFriendAsync(u1)", () => Gaia.Async.GetUserThumbnailUrlFriend("u1")),
        ("GetDesignatedUserBasicInfoAsync(u1)", () => Gaia.Async.GetDesignatedUserBasicInfo("u1")),
        ("GetDesignatedUserProfileAsync(u1)", () => Gaia.Async.GetDesignatedUserProfile("u1")),
        ("GetUserBasicInfoFriendsAsync(10, 20, False)", () => Gaia.Async.GetUserBasicInfoFriends(10, 20, false)),
        ("GetUserProfileFriendsAsync(10, 20, True)", () => Gaia.Async.GetUserProfileFriends(10, 20, true)),
        ("SetActivity(title, url, feature, web)", () => Gaia.Async.SetActivity("title", "url", "feature", "web")),
        ("GetFreeWordByGroupAsync(group, 10, 20)", () => Gaia.Async.GetFreeWordByGroup("group", 10, 20)),
        ("GetFreeWordByGroupIdAsync(group, id, 10, 20)", () => Gaia.Async.GetFreeWordByGroupId("group", "id", 10, 20)),
        ("SetFreeWordAsync(group, data)", () => Gaia.Async.SetFreeWord("group", "data")), ("DeleteFreeWordAsync(group, id)", () => Gaia.Async.DeleteFreeWord("group", "id")),
        ("GetSelfRejectListAsync(10, 20)", () => Gaia.Async.GetSelfRejectList(10, 20)),
        ("GetPersonRejectListAsync(u1, 10, 20)", () => Gaia.Async.GetPersonRejectList("u1", 10, 20)),
        ("IsSelfRejectedByAppAsync()", Gaia.Async.IsSelfRejectedByApp), ("IsSelfRejectedByAppAsync(u1, 10, 20)", () => Gaia.Async.IsSelfRejectedByApp("u1", 10, 20)),
        ("GetAppRejectInfoAsync(10, 20)", () => Gaia.Async.GetAppRejectInfo(10, 20)), ("GetScoreAsync()", Gaia.Async.GetScore),
        ("GetScoreAsync(stage1)", () => Gaia.Async.GetScore("stage1")), ("PostScoreAsync(100)", () => Gaia.Async.PostScore("100")),
        ("PostScoreAsync(100, stage1)", () => Gaia.Async.PostScore("100", "stage1")),
        ("PlatformLogin()", () => { Gaia.Async.PlatformLogin(); return true; }), ("ApiRequestGet(/a)", () => { Gaia.Async.ApiRequestGet("/a"); return true; }),
        ("ApiRequestPost(/a, p)", () => { Gaia.Async.ApiRequestPost("/a", "p"); return true; }),
        ("ApiRequestPut(/a, p)", () => { Gaia.Async.ApiRequestPut("/a", "p"); return true; }),
        ("ApiRequestDelete(/a)", () => { Gaia.Async.ApiRequestDelete("/a"); return true; }),
    };

    [Fact]
    public void ManagerStartsTheSdkAndStopsIt()
    {
        GaiaManager manager = AddManager();
        Scene.Frame();

        Assert.True(Gaia.IsInitialize());
        // The callback object is named after the manager's GameObject, here GaiaManager.
        Assert.Contains("SetCallbackObjectName(GaiaManager)", Native.mCalls);
        // Initialize logs every handle it looked up: none is missing.
        List<string> handles = Native.mCalls.Where(c => c.StartsWith("Information(")).ToList();
        Assert.Equal(73, handles.Count);
        // A lookup that failed would log its handle as 0.
        Assert.DoesNotContain(handles, c => c.EndsWith("= 0)"));

        // Destroy runs OnDestroy straight away, so the SDK is shut down with no frame and its last
        // call clears the callback object name.
        UnityEngine.Object.Destroy(manager.gameObject);
        Assert.False(Gaia.IsInitialize());
        Assert.Equal("SetCallbackObjectName()", Native.mCalls.Last());
    }

    [Fact]
    public void SecondManagerIsRefusedAndRemovedAndTheFirstKeepsTheSdk()
    {
        AddManager();
        // The second manager removes itself from inside Awake, so Find no longer sees it once
        // AddComponent returns.
        new GameObject("GaiaManager2").AddComponent<GaiaManager>();

        Assert.Null(GameObject.Find("GaiaManager2"));
        Assert.NotNull(GameObject.Find("GaiaManager"));
        Assert.True(Gaia.IsInitialize());
        Assert.Equal("GetVersion()", Gaia.GetVersion());
        // The first manager's SDK was not shut down by the second one's removal.
        Assert.DoesNotContain("SetCallbackObjectName()", Native.mCalls);
    }

    [Fact]
    public void MissingAndroidClassIsLoggedAndTheManagerRemovesItself()
    {
        // With no class path, the Android class can't be found while the manager starts.
        AndroidJNI.sClassPath.Clear();
        string log;
        try
        {
            log = ConsoleOf(() => AddManager());
        }
        finally
        {
            // Restored in finally so that later tests can find the class even if the manager
            // throws.
            AndroidJNI.sClassPath.Add(typeof(GaiaUnityActivity).Assembly);
        }

        Assert.Contains("[Error] <GaiaUnity>:Class \"jp/co/mti/gaia/android/sdk/unity/GaiaUnityActivity\" is not found.", log);
        Assert.Null(GameObject.Find("GaiaManager"));
        Assert.False(Gaia.IsInitialize());
        // The manager gives up before any native call.
        Assert.Empty(Native.mCalls);
    }

    [Fact]
    public void LogGoesToUnityBeforeInitializeAndToNativeAfter()
    {
        Action log = () =>
        {
            Gaia.Information("info {0}", 1);
            Gaia.Warning("warning {0}", 2);
            Gaia.Error("error {0}", 3);
        };
        string unity = ConsoleOf(log);
        // Before the SDK starts, messages go to the console with a prefix, and warnings and errors
        // add a level tag; the trailing empty string comes from the last line's newline.
        Assert.Equal(new[] { "<GaiaUnity>:info 1", "[Warning] <GaiaUnity>:warning 2", "[Error] <GaiaUnity>:error 3", "" }, unity.Split(Environment.NewLine));

        AddManager();
        // Clears the calls made while starting, so only the log calls remain.
        Native.mCalls.Clear();
        Assert.DoesNotContain("<GaiaUnity>", ConsoleOf(log));
        Assert.Equal(new[] { "Information(info 1)", "Warning(warning 2)", "Error(error 3)" }, Native.mCalls);
    }

    [Fact]
    public void QueriesGiveTheNativeAnswer()
    {
        AddManager();

        foreach (var query in Queries)
        {
            Assert.Equal(query.Native, query.Query());
        }
        // IsLoggedIn still reaches Native although it returns false.
        Assert.False(Gaia.IsLoggedIn());
        Assert.Equal("IsLoggedIn()", Native.mCalls.Last());
    }

    [Fact]
    public void PayPointPaysThroughNativeAndReadsItsResult()
    {
        AddManager();

        // Traced through the flag: 3 before any payment, 0 once PaymentManager runs, 1 after
        // Native sets 1, and 3 again after the reset.
        Assert.Equal("PAY002", Gaia.GetPayIdByItemType(2));
        Assert.Equal(3, Gaia.CheckIsPaySuccess());
        Gaia.PaymentManager("player001", "PAY002");
        Assert.Contains("PaymentManager(player001, PAY002)", Native.mCalls);
        Assert.Equal(0, Gaia.CheckIsPaySuccess());
        Native.SetPayResult(1);
        Assert.Equal(1, Gaia.CheckIsPaySuccess());
        Gaia.ReSetIsPaySuccessFlag();
        Assert.Equal(3, Gaia.CheckIsPaySuccess());
    }

    [Fact]
    public void ScreensOpenThroughTheirNativeMethods()
    {
        AddManager();

        foreach (var screen in Screens)
        {
            screen.Show();
            Assert.Equal(screen.Native, Native.mCalls.Last());
        }
    }

    [Fact]
    public void RequestsReachTheirNativeMethodsWithTheirArgumentsInOrder()
    {
        AddManager();

        foreach (var request in Requests)
        {
            Assert.True(request.Request());
            Assert.Equal(request.Native, Native.mCalls.Last());
        }
    }

    [Fact]
    public void PaymentIdVirtualCurrencyAndMessageSendTheirDataAsJson()
    {
        AddManager();
        GaiaTypes.PaymentData payment = new GaiaTypes.PaymentData();
        payment.SetCallbackUrl("http://callback");
        payment.SetFinishUrl("http://finish");
        payment.SetItem(new[] { new Dictionary<string, string> { { "Id", "BOM00000" }, { "Price", "200" } } });
        GaiaTypes.MessageDataUrls urls = new GaiaTypes.MessageDataUrls();
        urls.SetTitle("Open");
        urls.SetWebValue("http://web");
        GaiaTypes.MessageData message = new GaiaTypes.MessageData();
        message.SetBody("body");
        message.SetType("notice");
        // The second, empty entry shows that the values sent come from the first entry.
        message.SetUrls(new[] { urls, new GaiaTypes.MessageDataUrls() });

        Assert.True(Gaia.Async.GetPaymentId(payment));
        Dictionary<string, object> sent = SentJson("GetPaymentIdAsync");
        Assert.Equal("http://callback", sent["CallbackUrl"]);
        Assert.Equal("http://finish", sent["FinishUrl"]);
        // A field that was never set is still sent, as null.
        Assert.Null(sent["NotifyPidUrl"]);
        // The item array arrives as a list of dictionaries, with the price kept as a string.
        Assert.Equal("200", ((Dictionary<string, object>)((List<object>)sent["Item"])[0])["Price"]);

        Assert.True(Gaia.Async.DoVirtualCurrency(new Dictionary<string, string> { { "a", "1" } }));
        Assert.Equal("DoVirtualCurrency({\"a\":\"1\"})", Native.mCalls.Last());

        Assert.True(Gaia.Async.SetMessage(message));
        sent = SentJson("SetMessage");
        Assert.Equal("body", sent["Body"]);
        Assert.Equal("notice", sent["Type"]);
        Assert.Equal("Open", sent["Urls_Title"]);
        Assert.Equal("http://web", sent["Urls_WebValue"]);
        Assert.Null(sent["Urls_FeatureValue"]);
    }

    static Dictionary<string, object> SentJson(string method)
    {
        string call = Native.mCalls.Last();
        Assert.StartsWith(method + "(", call);
        // Strips "method(" and the closing bracket: for "SetMessage({...})" this takes from index
        // 11 to one character before the end.
        return (Dictionary<string, object>)Json.Deserialize(call.Substring(method.Length + 1, call.Length - method.Length - 2));
    }

    [Fact]
    public void CallsBeforeInitializeDoNothing()
    {
        foreach (var query in Queries)
        {
            Assert.Null(query.Query());
        }
        Assert.False(Gaia.IsLoggedIn());
        Assert.Null(Gaia.GetPayIdByItemType(2));
        Gaia.PaymentManager("player001", "PAY002");
        Assert.Equal(3, Gaia.CheckIsPaySuccess());
        foreach (var screen in Screens)
        {
            screen.Show();
        }
        Assert.False(Gaia.Async.GetCoin());
        Assert.False(Gaia.Async.DoVirtualCurrency(new Dictionary<string, string>()));
        // Setting a callback before the SDK starts is ignored, so GetCallback still returns null.
        Gaia.SetCallback(new GaiaCallback());
        Assert.Null(Gaia.GetCallback());

        Assert.Empty(Native.mCalls);
    }

    /// <summary>
    /// Only two handlers are overridden; any other answer falls to the base class, which logs that
    /// it is not overridden.
    /// </summary>
    class Answers : GaiaCallback
    {
        public int mCoin;
        public GaiaTypes.PeopleData[] mPeople;

        protected override void GetCoin(Result_GetCoin iResult)
        {
            mCoin = iResult.GetCoin();
        }

        protected override void GetFriendList(Result_GetFriendList iResult)
        {
            mPeople = iResult.GetPeoples();
        }
    }

    /// <summary>
    /// The MonoBehaviour kind of callback needs a GameObject, so the test adds it to the scene.
    /// </summary>
    class AnswersBehaviour : GaiaCallbackMonoBehaviour
    {
        public GaiaTypes.PeopleData[] mPeople;

        protected override void GetFriendList(GaiaCallback.Result_GetFriendList iResult)
        {
            mPeople = iResult.GetPeoples();
        }
    }

    /// <summary>
    /// ApiName picks the handler and Coin is its value, 120.
    /// </summary>
    const string Coins = "{\"ApiName\":\"GetCoin\",\"Status\":\"OK\",\"HttpStatus\":200,\"Coin\":120}";
    /// <summary>
    /// Each person's fields carry its index as a prefix, 0_ and 1_, and Length gives two people;
    /// the second person's birthday is empty.
    /// </summary>
    const string Friends = "{\"ApiName\":\"GetFriendList\",\"Status\":\"OK\",\"HttpStatus\":200,\"ItemsPerPage\":2,\"StartIndex\":0,\"TotalResults\":2,\"Length\":2,"
        + "\"0_AboundMe\":\"\",\"0_Birthday\":\"2000-01-02\",\"0_BloodType\":\"A\",\"0_DisplayName\":\"Aki\",\"0_Gender\":\"f\",\"0_HasApp\":true,\"0_Id\":\"u1\","
        + "\"0_JobType\":\"\",\"0_Nickname\":\"aki\",\"0_ProfileUrl\":\"\",\"0_ThumbnailUrl\":\"\","
        + "\"1_AboundMe\":\"\",\"1_Birthday\":\"\",\"1_BloodType\":\"B\",\"1_DisplayName\":\"Ben\",\"1_Gender\":\"m\",\"1_HasApp\":false,\"1_Id\":\"u2\","
        + "\"1_JobType\":\"\",\"1_Nickname\":\"ben\",\"1_ProfileUrl\":\"\",\"1_ThumbnailUrl\":\"\"}";

    [Fact]
    public void AnswerReachesTheHandlerOfItsApiName()
    {
        AddManager();
        Answers answers = new Answers();
        Gaia.SetCallback(answers);

        // Native passes the JSON to the manager as an answer, which reaches the GetCoin override
        // set above.
        Native.Answer(Coins);

        Assert.Equal(120, answers.mCoin);
    }

    [Fact]
    public void PeopleOfAnAnswerReachEitherKindOfCallback()
    {
        AddManager();
        Answers answers = new Answers();
        Gaia.SetCallback(answers);
        Native.Answer(Friends);
        AnswersBehaviour behaviour = Scene.Add("Friends").AddComponent<AnswersBehaviour>();
        // The same answer is then sent to the MonoBehaviour callback, so both kinds get the
        // people.
        Gaia.SetCallback(behaviour);
        Native.Answer(Friends);

        foreach (GaiaTypes.PeopleData[] people in new[] { answers.mPeople, behaviour.mPeople })
        {
            Assert.Equal(new[] { "Aki", "Ben" }, people.Select(p => p.GetDisplayName()));
            Assert.Equal(new[] { true, false }, people.Select(p => p.GetHasApp()));
            Assert.Equal(new DateTime(2000, 1, 2), people[0].GetBirthday());
        }
    }

    [Fact]
    public void HandlerNotOverriddenLogsItsName()
    {
        AddManager();
        Gaia.SetCallback(new GaiaCallback());
        Native.Answer(Coins);
        // The SDK is running, so the error goes to Native and not to the console.
        Assert.Equal("Error(GetCoin() is not override.)", Native.mCalls.Last());

        Gaia.SetCallback(Scene.Add("Friends").AddComponent<AnswersBehaviour>());
        Native.Answer(Coins);
        Assert.Equal("Error(GetCoin() is not override.)", Native.mCalls.Last());
    }

    [Fact]
    public void AnswerWithNoCallbackSetIsLogged()
    {
        AddManager();
        Gaia.SetCallback(null);     // Terminate keeps the callback of an earlier session
        Native.Answer(Coins);
        // With no callback set, the answer is dropped and an error is logged through Native.
        Assert.Equal("Error(GaiaCallback has not been set. Please set in Gaia.SetCallback().)", Native.mCalls.Last());
    }

    [Fact]
    public void SignaturesAreMadeAsJniWritesThem()
    {
        // Class names take L and a semicolon, arrays a leading [, functions their argument codes
        // in brackets before the return code.
        Assert.Equal("Ljava/lang/Object;", JNISignature.Class("java/lang/Object"));
        Assert.Equal("[[I", JNISignature.Array(JNISignature.Array(JNISignature.INT)));
        Assert.Equal("(ILjava/lang/String;)V", JNISignature.Function(JNISignature.VOID, JNISignature.INT, JNISignature.STRING));
        Assert.Equal("()Z", JNISignature.Function(JNISignature.BOOL));
    }
}
