/*
 * Lets Unity C# code call the methods of a Java activity object through raw JNI, as plain static
 * methods. Initialize finds the Java class and keeps its static sInstance alive with a global
 * reference. It then looks up one method ID per Java method, registers the manager's GameObject
 * name, and only then raises the shared initialized flag. Each API wrapper checks that flag, turns
 * its arguments into jvalues with MakeParams, and calls the stored method ID on the stored
 * reference; before Initialize it returns a fixed default instead. Terminate clears the IDs, the
 * flag and the reference. The three log methods send text to Java once Initialize has looked up
 * their method IDs, and to the Unity console otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

/// <summary>
/// GaiaSDKを管理するクラス(androidインターフェース版)
/// </summary>
public static class Gaia
{
	/// <summary>
	/// メッセージに付加されるタグ
	/// </summary>
	private const string MESSAGE_TAG = "<GaiaUnity>";

	/// <summary>
	/// ネイティブの実態が所属するパッケージ
	/// </summary>
	private const string UNITY_ACTIVITY_PACKAGE = "jp/co/mti/gaia/android/sdk/unity";

	/// <summary>
	/// ネイティブの実態
	/// </summary>
	private const string UNITY_ACTIVITY_CLASS_NAME = "GaiaUnityActivity";

	/// <summary>
	/// 引数なしの引数割り当て済み
	/// </summary>
	private static readonly jvalue[] NO_PARAMS = new jvalue[] { new jvalue() };

	#region メンバ変数

	/// <summary>
	/// Initialize/Terminateの第1フェーズ開始フラグ
	/// </summary>
	private static bool sIsInitializeFirstPhase = false;

	/// <summary>
	/// Initialize/Terminateの実行状態フラグ
	/// </summary>
	private static bool sIsInitialize = false;

	/// <summary>
	/// ゲームイベントのデリゲート
	/// </summary>
	private static IGaiaCallback sCallback = null;

	/// <summary>
	/// Initializeが受け入れたGaiaManager / The GaiaManager that Initialize accepted
	/// </summary>
	private static GaiaManager sGaiaManager = null;

	#endregion // メンバ変数

	#region プロパティ

	/// <summary>
	/// GaiaSDKを利用するゲームに入っている参照
	/// </summary>
	private static IntPtr sReference_UnityActivity = IntPtr.Zero;

	/// <summary>
	/// ネイティブ側の情報ログ関数
	/// </summary>
	private static IntPtr sFunction_Information = IntPtr.Zero;

	/// <summary>
	/// ネイティブ側の警告ログ関数
	/// </summary>
	private static IntPtr sFunction_Warning = IntPtr.Zero;

	/// <summary>
	/// ネイティブ側のエラーログ関数
	/// </summary>
	private static IntPtr sFunction_Error = IntPtr.Zero;

	/// <summary>
	/// ネイティブ側の初期化関数
	/// </summary>
	private static IntPtr sFunction_SetCallbackObjectName = IntPtr.Zero;

	/// <summary>
	/// Method IDs for the Java API. They are IntPtr.Zero until Initialize looks them up, and
	/// Terminate sets them back to zero. Each must be called with the AndroidJNI Call*Method
	/// variant that matches the return type it was looked up with. For example,
	/// sFunction_GetVersion was looked up as returning a string, so GetVersion reads it with
	/// CallStringMethod.
	/// </summary>
	private static IntPtr sFunction_PlatformLogin = IntPtr.Zero;
	private static IntPtr sFunction_StartUpdaterService = IntPtr.Zero;
	private static IntPtr sFunction_GetVersion = IntPtr.Zero;
	private static IntPtr sFunction_IsLoggedIn = IntPtr.Zero;
	private static IntPtr sFunction_GetUserAgent = IntPtr.Zero;
	private static IntPtr sFunction_GetMemberId = IntPtr.Zero;
	private static IntPtr sFunction_SetAppdata = IntPtr.Zero;
	private static IntPtr sFunction_GetAppdata = IntPtr.Zero;
	private static IntPtr sFunction_DeleteAppdata = IntPtr.Zero;
	private static IntPtr sFunction_GetPaymentIdAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetPaymentStatusAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetCoin = IntPtr.Zero;
	private static IntPtr sFunction_DoVirtualCurrency = IntPtr.Zero;
	private static IntPtr sFunction_GetSettlementRealUrl = IntPtr.Zero;
	private static IntPtr sFunction_ApiRequestGet = IntPtr.Zero;
	private static IntPtr sFunction_ApiRequestPost = IntPtr.Zero;
	private static IntPtr sFunction_ApiRequestPut = IntPtr.Zero;
	private static IntPtr sFunction_ApiRequestDelete = IntPtr.Zero;
	private static IntPtr sFunction_StartSubWebViewer = IntPtr.Zero;
	private static IntPtr sFunction_StartDialogWebViewer = IntPtr.Zero;
	private static IntPtr sFunction_ShowLeaderBoard = IntPtr.Zero;
	private static IntPtr sFunction_ShowLeaderBoardCategory = IntPtr.Zero;
	private static IntPtr sFunction_ShowAchievement = IntPtr.Zero;
	private static IntPtr sFunction_ShowSapInfo = IntPtr.Zero;
	private static IntPtr sFunction_ShowInviteFriendDialog = IntPtr.Zero;
	/// <summary>
	/// Holds the same Java method name as sFunction_ShowInviteFriendDialog but the three-String
	/// overload. JNI tells overloads apart only by signature, so each overload needs its own ID.
	/// </summary>
	private static IntPtr sFunction_ShowInviteFriendDialog2 = IntPtr.Zero;
	private static IntPtr sFunction_GetResourceString = IntPtr.Zero;
	private static IntPtr sFunction_GetNickname = IntPtr.Zero;
	private static IntPtr sFunction_GetAvatarThumbnailURL = IntPtr.Zero;
	private static IntPtr sFunction_GetFriendListAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserBasicInfoSelfAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserBasicInfoFriendAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserProfileSelfAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserProfileFriendAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserThumbnailUrlFriendAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetDesignatedUserBasicInfoAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetDesignatedUserProfileAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserBasicInfoFriendsAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetUserProfileFriendsAsync = IntPtr.Zero;
	private static IntPtr sFunction_SetActivity = IntPtr.Zero;
	private static IntPtr sFunction_SetMessage = IntPtr.Zero;
	private static IntPtr sFunction_GetFreeWordByGroupAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetFreeWordByGroupIdAsync = IntPtr.Zero;
	private static IntPtr sFunction_SetFreeWordAsync = IntPtr.Zero;
	private static IntPtr sFunction_DeleteFreeWordAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetSelfRejectListAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetPersonRejectListAsync = IntPtr.Zero;
	private static IntPtr sFunction_IsSelfRejectedByAppAsync = IntPtr.Zero;
	/// <summary>
	/// Holds the second Java overload named IsSelfRejectedByAppAsync, the one taking a String and
	/// two ints. Only the three-argument Async.IsSelfRejectedByApp uses it.
	/// </summary>
	private static IntPtr sFunction_IsSelfRejectedByAppAsync_Old = IntPtr.Zero;
	private static IntPtr sFunction_GetAppRejectInfoAsync = IntPtr.Zero;
	private static IntPtr sFunction_GetMinimailUrl = IntPtr.Zero;
	private static IntPtr sFunction_GetFriendInviteUrl = IntPtr.Zero;
	private static IntPtr sFunction_GetScoreAsync = IntPtr.Zero;
	/// <summary>
	/// The Category IDs here and for PostScore are the second overloads of GetScoreAsync and
	/// PostScoreAsync. Each has one more String parameter than its plain counterpart.
	/// </summary>
	private static IntPtr sFunction_GetScoreAsyncCategory = IntPtr.Zero;
	private static IntPtr sFunction_PostScoreAsync = IntPtr.Zero;
	private static IntPtr sFunction_PostScoreAsyncCategory = IntPtr.Zero;
	private static IntPtr sFunction_PaymentManager = IntPtr.Zero;
	private static IntPtr sFunction_GetLoginTypeCode = IntPtr.Zero;
	private static IntPtr sFunction_GetServerAddress = IntPtr.Zero;
	private static IntPtr sFunction_GetUserHeadImage = IntPtr.Zero;
	private static IntPtr sFunction_GetUserNiceName = IntPtr.Zero;
	private static IntPtr sFunction_GetUserHeaderUrl = IntPtr.Zero;
	private static IntPtr sFunction_CheckIsPaySuccess = IntPtr.Zero;
	private static IntPtr sFunction_ReSetIsPaySuccessFlag = IntPtr.Zero;
	private static IntPtr sFunction_GetPayIdByItemType = IntPtr.Zero;

	#endregion // プロパティ

	/// <summary>
	/// Calls Java's StartUpdaterService with no arguments. Before Initialize it does nothing, like
	/// the other void wrappers.
	/// </summary>
	public static void StartUpdaterService()
	{
		// Before Initialize, sReference_UnityActivity and every method ID are still IntPtr.Zero,
		// so this guard keeps the JNI call from being made with them.
		if (!IsInitialize()) { return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_StartUpdaterService, NO_PARAMS );
	}

	/// <summary>
	/// Returns null before Initialize. Otherwise it returns the Java string, converted to a C#
	/// string by CallStringMethod.
	/// </summary>
	public static string GetVersion() {
		if( !IsInitialize() ){ return null; }

		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetVersion, NO_PARAMS );
	}

	/// <summary>
	/// Returns false before Initialize, so an SDK that is not initialized reads the same as a
	/// logged-out user.
	/// </summary>
	public static bool IsLoggedIn() {
		if( !IsInitialize() ){ return false; }
		
		return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_IsLoggedIn, NO_PARAMS );
	}

	public static string GetUserAgent() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetUserAgent, NO_PARAMS );
	}

	public static string GetMemberId() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetMemberId, NO_PARAMS );
	}

	/// <summary>
	/// Passes two strings, each turned into a new Java string by MakeParams, in the order of the
	/// (String,String) signature looked up in Initialize. Neither may be null, because MakeParams
	/// calls GetType on each argument.
	/// </summary>
	public static void PaymentManager( string userid, string m_product_id )
	{
		if( !IsInitialize() ){ return; }
		
		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_PaymentManager, MakeParams( userid, m_product_id ) );
	}

	public static string GetLoginTypeCode() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetLoginTypeCode, NO_PARAMS );
	}

	public static string GetServerAddress() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetServerAddress, NO_PARAMS );
	}

	public static string GetUserHeadImage() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetUserHeadImage, NO_PARAMS );
	}

	public static string GetUserNiceName() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetUserNiceName, NO_PARAMS );
	}

	public static string GetUserHeaderUrl() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetUserHeaderUrl, NO_PARAMS );
	}

	/// <summary>
	/// Before Initialize this returns the fixed value 3 without asking Java. Otherwise it returns
	/// the int from the Java CheckIsPaySuccess, so a result of 3 can come from either path.
	/// </summary>
	public static int CheckIsPaySuccess() {
		if( !IsInitialize() ){ return 3; }
		
		return AndroidJNI.CallIntMethod( sReference_UnityActivity, sFunction_CheckIsPaySuccess, NO_PARAMS );
	}

	/// <summary>
	/// Calls Java's ReSetIsPaySuccessFlag with no arguments. Nothing happens before Initialize.
	/// </summary>
	public static void ReSetIsPaySuccessFlag()
	{
		if( !IsInitialize() ){ return; }
		
		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ReSetIsPaySuccessFlag, NO_PARAMS );
	}

	/// <summary>
	/// itemType is boxed as an int, so MakeParams fills jvalue.i. That matches the single INT
	/// parameter of the signature built in Initialize.
	/// </summary>
	public static string GetPayIdByItemType( int itemType ) {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetPayIdByItemType, MakeParams( itemType ) );
	}

	public static string GetSettlementRealUrl() {
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetSettlementRealUrl, NO_PARAMS );
	}

	#region app
	/// <summary>
	/// The URL becomes a Java string in MakeParams. A null URL throws NullReferenceException there,
	/// before Java is reached.
	/// </summary>
	public static void StartSubWebViewer( string iURL )
	{
		if( !IsInitialize() ){ return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_StartSubWebViewer, MakeParams( iURL ) );
	}

	/// <summary>
	/// Same shape as StartSubWebViewer, but it targets the Java StartDialogWebViewer method.
	/// </summary>
	public static void StartDialogWebViewer( string iURL )
	{
		if( !IsInitialize() ){ return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_StartDialogWebViewer, MakeParams( iURL ) );
	}

	public static void ShowLeaderBoard()
	{
		if( !IsInitialize() ){ return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ShowLeaderBoard, NO_PARAMS );
	}

	/// <summary>
	/// The category string goes to a separately named Java method, ShowLeaderBoardCategory, not to
	/// an overload of ShowLeaderBoard.
	/// </summary>
	public static void ShowLeaderBoardCategory( string iCategory )
	{
		if( !IsInitialize() ){ return; }
		
		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ShowLeaderBoardCategory, MakeParams( iCategory ) );
	}

	public static void ShowAchievement()
	{
		if( !IsInitialize() ){ return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ShowAchievement, NO_PARAMS );
	}

	public static void ShowSapInfo()
	{
		if( !IsInitialize() ){ return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ShowSapInfo, NO_PARAMS );
	}

	/// <summary>
	/// Both C# overloads call Java methods named ShowInviteFriendDialog. This one uses the
	/// argument-free ID.
	/// </summary>
	public static void ShowInviteFriendDialog()
	{
		if( !IsInitialize() ){ return; }

		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ShowInviteFriendDialog, NO_PARAMS );
	}

	/// <summary>
	/// Uses sFunction_ShowInviteFriendDialog2, the (String,String,String) variant. It passes url,
	/// subject and body in that order, and none of them may be null.
	/// </summary>
	public static void ShowInviteFriendDialog( string iUrl, string iSubject, string iBody )
	{
		if( !IsInitialize() ){ return; }
		
		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ShowInviteFriendDialog2, MakeParams( iUrl, iSubject, iBody ) );
	}

	/// <summary>
	/// Sends one key string and returns the Java string result, or null before Initialize.
	/// </summary>
	public static string GetResourceString( string iKey )
	{
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetResourceString, MakeParams( iKey ) );
	}

	/// <summary>
	/// This getter and the ones below return null before Initialize. Otherwise each returns
	/// whatever string its argument-free Java method gives back.
	/// </summary>
	public static string GetNickname()
	{
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetNickname, NO_PARAMS );
	}

	public static string GetAvatarThumbnailURL()
	{
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetAvatarThumbnailURL, NO_PARAMS );
	}

	public static string GetMinimailUrl()
	{
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetMinimailUrl, NO_PARAMS );
	}

	public static string GetFriendInviteUrl()
	{
		if( !IsInitialize() ){ return null; }
		
		return AndroidJNI.CallStringMethod( sReference_UnityActivity, sFunction_GetFriendInviteUrl, NO_PARAMS );
	}
	#endregion // app

	/// <summary>
	/// GaiaSDKが初期化されているか否か
	/// </summary>
	/// <returns>初期化されていればtrue、されていなければfalse。</returns>
	public static bool IsInitialize()
	{
		// Reads sIsInitialize. Initialize sets it only as its last step, and Terminate clears it
		// before releasing the global reference, so true means every lookup in Initialize has run.
		return( sIsInitialize );
	}

	/// <summary>
	/// GaiaSDKの初期化を行う。
	/// </summary>
	/// <param name="iGaiaManager">GaiaManager インスタンス</param>
	public static bool Initialize( GaiaManager iGaiaManager )
	{
		// A second call while initialized returns false and keeps the first manager. Terminate
		// must run before Initialize can succeed again.
		if( IsInitialize() ){ return( false ); }

		// Joins the package path and the class name with a slash, the slash-separated form that
		// AndroidJNI.FindClass takes. For example, "a/b" and "C" give "a/b/C".
		string aUnityActivity_Package = CombinePackage( UNITY_ACTIVITY_PACKAGE, UNITY_ACTIVITY_CLASS_NAME );
		// Goes to the Unity console directly, because the Java log method IDs have not been looked
		// up yet.
		UnityEngine.Debug.Log(aUnityActivity_Package);

		// FindClass yields IntPtr.Zero when no such class is loaded. Returning right after logging
		// leaves every static field as it was, so IsInitialize stays false.
		IntPtr aUnityActivity_Class = AndroidJNI.FindClass( aUnityActivity_Package );
		if( IntPtr.Zero.Equals(aUnityActivity_Class) )
		{
			// 実行するはずのアクティビティクラスが見つからない
			Error( "Class \"{0}\" is not found.", aUnityActivity_Package );
			return( false );
		}

		// Reads the class's static field sInstance, whose type is that same class, to get the live
		// activity object.
		IntPtr aUnityActivity_InstansFieldID = AndroidJNI.GetStaticFieldID( aUnityActivity_Class, "sInstance", JNISignature.Class(aUnityActivity_Package) );
		IntPtr aUnityActivity_Object = AndroidJNI.GetStaticObjectField( aUnityActivity_Class, aUnityActivity_InstansFieldID );
		// GetStaticObjectField yields a local reference that is valid only during the current
		// native call. NewGlobalRef keeps the object usable across later calls until Terminate
		// deletes it.
		sReference_UnityActivity = AndroidJNI.NewGlobalRef( aUnityActivity_Object );

		// ログ関数のマッパー取得
		sFunction_Information = AndroidJNI.GetMethodID( aUnityActivity_Class, "Information", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		// In every lookup here, JNISignature.Function takes the return type first and the
		// parameter types after. These log methods are therefore void and take one String.
		sFunction_Warning = AndroidJNI.GetMethodID( aUnityActivity_Class, "Warning", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		sFunction_Error = AndroidJNI.GetMethodID( aUnityActivity_Class, "Error", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );

		// From here on, Information, Warning and Error go through Java instead of the Unity
		// console. The three log IDs must be set before this flag, and the dump lines below are
		// the first messages sent that way.
		sIsInitializeFirstPhase = true;

		// Each IntPtr prints as its numeric value. A zero in these dumps shows a lookup that found
		// nothing.
		Information( "aUnityActivity_Class          = {0}", aUnityActivity_Class );
		Information( "aUnityActivity_InstansFieldID = {0}", aUnityActivity_InstansFieldID );
		Information( "aUnityActivity_Object         = {0}", aUnityActivity_Object );
		Information( "sReference_UnityActivity      = {0}", sReference_UnityActivity );
		Information( "sFunction_Information         = {0}", sFunction_Information );
		Information( "sFunction_Warning             = {0}", sFunction_Warning );
		Information( "sFunction_Error               = {0}", sFunction_Error );

		// API取得
		sFunction_SetCallbackObjectName = AndroidJNI.GetMethodID( aUnityActivity_Class, "SetCallbackObjectName", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		// PlatformLogin and StartUpdaterService take no arguments and return void, which is why
		// their wrappers pass NO_PARAMS to CallVoidMethod.
		sFunction_PlatformLogin = AndroidJNI.GetMethodID( aUnityActivity_Class, "PlatformLogin", JNISignature.Function( JNISignature.VOID ) );
		sFunction_StartUpdaterService = AndroidJNI.GetMethodID( aUnityActivity_Class, "StartUpdaterService", JNISignature.Function( JNISignature.VOID ) );
		sFunction_GetVersion = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetVersion", JNISignature.Function( JNISignature.STRING ) );
		sFunction_IsLoggedIn = AndroidJNI.GetMethodID( aUnityActivity_Class, "IsLoggedIn", JNISignature.Function( JNISignature.BOOL ) );
		sFunction_GetUserAgent = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserAgent", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetMemberId = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetMemberId", JNISignature.Function( JNISignature.STRING ) );
		// The Appdata, payment and coin methods return boolean. Their wrappers read them with
		// CallBooleanMethod and hand the result back unchanged.
		sFunction_SetAppdata = AndroidJNI.GetMethodID( aUnityActivity_Class, "SetAppdata", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_GetAppdata = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetAppdata", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_DeleteAppdata = AndroidJNI.GetMethodID( aUnityActivity_Class, "DeleteAppdata", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetPaymentIdAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetPaymentIdAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetPaymentStatusAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetPaymentStatusAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetCoin = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetCoin", JNISignature.Function( JNISignature.BOOL ) );
		sFunction_DoVirtualCurrency = AndroidJNI.GetMethodID( aUnityActivity_Class, "DoVirtualCurrency", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetSettlementRealUrl = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetSettlementRealUrl", JNISignature.Function( JNISignature.STRING ) );
		// The GET and DELETE requests take one String (the URL). POST and PUT take a second String
		// for the body.
		sFunction_ApiRequestGet = AndroidJNI.GetMethodID( aUnityActivity_Class, "ApiRequestGet", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		sFunction_ApiRequestPost = AndroidJNI.GetMethodID( aUnityActivity_Class, "ApiRequestPost", JNISignature.Function( JNISignature.VOID, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_ApiRequestPut = AndroidJNI.GetMethodID( aUnityActivity_Class, "ApiRequestPut", JNISignature.Function( JNISignature.VOID, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_ApiRequestDelete = AndroidJNI.GetMethodID( aUnityActivity_Class, "ApiRequestDelete", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		// PaymentManager is void and takes (String,String), matching the two strings its wrapper
		// passes in order.
		sFunction_PaymentManager = AndroidJNI.GetMethodID( aUnityActivity_Class, "PaymentManager", JNISignature.Function( JNISignature.VOID, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_GetLoginTypeCode = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetLoginTypeCode", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetServerAddress = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetServerAddress", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetUserHeadImage = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserHeadImage", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetUserNiceName = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserNiceName", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetUserHeaderUrl = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserHeaderUrl", JNISignature.Function( JNISignature.STRING ) );
		// CheckIsPaySuccess is looked up as returning int, which is why its wrapper uses
		// CallIntMethod.
		sFunction_CheckIsPaySuccess = AndroidJNI.GetMethodID( aUnityActivity_Class, "CheckIsPaySuccess", JNISignature.Function( JNISignature.INT ) );
		sFunction_ReSetIsPaySuccessFlag = AndroidJNI.GetMethodID( aUnityActivity_Class, "ReSetIsPaySuccessFlag", JNISignature.Function( JNISignature.VOID ) );
		// Returns a String and takes one int, matching the boxed int that GetPayIdByItemType
		// passes.
		sFunction_GetPayIdByItemType = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetPayIdByItemType", JNISignature.Function( JNISignature.STRING, JNISignature.INT ) );
		// These dumps only log the IDs above through the Java Information method; they change no
		// stored state.
		Information( "sFunction_SetCallbackObjectName = {0}", sFunction_SetCallbackObjectName );
		Information( "sFunction_PlatformLogin         = {0}", sFunction_PlatformLogin );
		Information( "sFunction_StartUpdaterService   = {0}", sFunction_StartUpdaterService );
		Information( "sFunction_GetVersion            = {0}", sFunction_GetVersion );
		Information( "sFunction_IsLoggedIn            = {0}", sFunction_IsLoggedIn );
		Information( "sFunction_GetUserAgent          = {0}", sFunction_GetUserAgent );
		Information( "sFunction_GetMemberId           = {0}", sFunction_GetMemberId );
		Information( "sFunction_SetAppdata            = {0}", sFunction_SetAppdata );
		Information( "sFunction_GetAppdata            = {0}", sFunction_GetAppdata );
		Information( "sFunction_DeleteAppdata         = {0}", sFunction_DeleteAppdata );
		Information( "sFunction_GetPaymentIdAsync     = {0}", sFunction_GetPaymentIdAsync );
		Information( "sFunction_GetPaymentStatusAsync = {0}", sFunction_GetPaymentStatusAsync );
		Information( "sFunction_GetCoin               = {0}", sFunction_GetCoin );
		Information( "sFunction_DoVirtualCurrency     = {0}", sFunction_DoVirtualCurrency );
		Information( "sFunction_GetSettlementRealUrl  = {0}", sFunction_GetSettlementRealUrl );
		Information( "sFunction_ApiRequestGet         = {0}", sFunction_ApiRequestGet );
		Information( "sFunction_ApiRequestPost        = {0}", sFunction_ApiRequestPost );
		Information( "sFunction_ApiRequestPut         = {0}", sFunction_ApiRequestPut );
		Information( "sFunction_ApiRequestDelete      = {0}", sFunction_ApiRequestDelete );
		Information( "sFunction_PaymentManager        = {0}", sFunction_PaymentManager );
		Information( "sFunction_GetLoginTypeCode    \t  = {0}", sFunction_GetLoginTypeCode );
		Information( "sFunction_GetServerAddress    \t  = {0}", sFunction_GetServerAddress );
		Information( "sFunction_GetUserHeadImage    \t  = {0}", sFunction_GetUserHeadImage );
		Information( "sFunction_GetUserNiceName    \t  = {0}", sFunction_GetUserNiceName );
		Information( "sFunction_GetUserHeaderUrl    \t  = {0}", sFunction_GetUserHeaderUrl );
		Information( "sFunction_CheckIsPaySuccess  \t  = {0}", sFunction_CheckIsPaySuccess );
		Information( "sFunction_ReSetIsPaySuccessFlag  \t  = {0}", sFunction_ReSetIsPaySuccessFlag );
		Information( "sFunction_GetPayIdByItemType  \t  = {0}", sFunction_GetPayIdByItemType );


		// Lookups for the UI, social, reject-list and score calls. This group is logged only after
		// all of them have been fetched.
		sFunction_StartSubWebViewer = AndroidJNI.GetMethodID( aUnityActivity_Class, "StartSubWebViewer", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		sFunction_StartDialogWebViewer = AndroidJNI.GetMethodID( aUnityActivity_Class, "StartDialogWebViewer", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		sFunction_ShowLeaderBoard = AndroidJNI.GetMethodID( aUnityActivity_Class, "ShowLeaderBoard", JNISignature.Function( JNISignature.VOID ) );
		sFunction_ShowLeaderBoardCategory = AndroidJNI.GetMethodID( aUnityActivity_Class, "ShowLeaderBoardCategory", JNISignature.Function( JNISignature.VOID, JNISignature.STRING ) );
		sFunction_ShowAchievement = AndroidJNI.GetMethodID( aUnityActivity_Class, "ShowAchievement", JNISignature.Function( JNISignature.VOID ) );
		sFunction_ShowSapInfo = AndroidJNI.GetMethodID( aUnityActivity_Class, "ShowSapInfo", JNISignature.Function( JNISignature.VOID ) );
		sFunction_ShowInviteFriendDialog = AndroidJNI.GetMethodID( aUnityActivity_Class, "ShowInviteFriendDialog", JNISignature.Function( JNISignature.VOID ) );
		// Same Java name as the line before, but with a (String,String,String) signature, so it
		// resolves to the other overload.
		sFunction_ShowInviteFriendDialog2 = AndroidJNI.GetMethodID( aUnityActivity_Class, "ShowInviteFriendDialog", JNISignature.Function( JNISignature.VOID, JNISignature.STRING, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_GetResourceString = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetResourceString", JNISignature.Function( JNISignature.STRING, JNISignature.STRING ) );
		sFunction_GetNickname = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetNickname", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetAvatarThumbnailURL = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetAvatarThumbnailURL", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetMinimailUrl = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetMinimailUrl", JNISignature.Function( JNISignature.STRING ) );
		sFunction_GetFriendInviteUrl = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetFriendInviteUrl", JNISignature.Function( JNISignature.STRING ) );
		// The (int,int,boolean) order must match MakeParams(iCount, iStartIndex, iHasApp) in the
		// Async wrappers. A boxed int fills jvalue.i and a boxed bool fills jvalue.z.
		sFunction_GetFriendListAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetFriendListAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.INT, JNISignature.INT, JNISignature.BOOL ) );
		sFunction_GetUserBasicInfoSelfAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserBasicInfoSelfAsync", JNISignature.Function( JNISignature.BOOL ) );
		sFunction_GetUserBasicInfoFriendAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserBasicInfoFriendAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetUserProfileSelfAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserProfileSelfAsync", JNISignature.Function( JNISignature.BOOL ) );
		sFunction_GetUserProfileFriendAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserProfileFriendAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetUserThumbnailUrlFriendAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserThumbnailUrlFriendAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetDesignatedUserBasicInfoAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetDesignatedUserBasicInfoAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetDesignatedUserProfileAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetDesignatedUserProfileAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_GetUserBasicInfoFriendsAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserBasicInfoFriendsAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.INT, JNISignature.INT, JNISignature.BOOL ) );
		sFunction_GetUserProfileFriendsAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetUserProfileFriendsAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.INT, JNISignature.INT, JNISignature.BOOL ) );
		// Four Strings, matching SetActivity's title, url, feature url and web url in that order.
		sFunction_SetActivity = AndroidJNI.GetMethodID( aUnityActivity_Class, "SetActivity", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.STRING, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_SetMessage = AndroidJNI.GetMethodID( aUnityActivity_Class, "SetMessage", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		// The group-id variant on the next line adds one more String, giving
		// (String,String,int,int).
		sFunction_GetFreeWordByGroupAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetFreeWordByGroupAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.INT, JNISignature.INT ) );
		sFunction_GetFreeWordByGroupIdAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetFreeWordByGroupIdAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.STRING, JNISignature.INT, JNISignature.INT ) );
		sFunction_SetFreeWordAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "SetFreeWordAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.STRING ) );
		sFunction_DeleteFreeWordAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "DeleteFreeWordAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.STRING ) );
		// These take count then start index as two ints. GetPersonRejectList puts a user id String
		// before them.
		sFunction_GetSelfRejectListAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetSelfRejectListAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.INT, JNISignature.INT ) );
		sFunction_GetPersonRejectListAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetPersonRejectListAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.INT, JNISignature.INT ) );
		sFunction_IsSelfRejectedByAppAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "IsSelfRejectedByAppAsync", JNISignature.Function( JNISignature.BOOL ) );
		// Same Java name as the line before, but this overload takes (String,int,int). It is kept
		// in its own field so both C# overloads of IsSelfRejectedByApp can be called.
		sFunction_IsSelfRejectedByAppAsync_Old = AndroidJNI.GetMethodID( aUnityActivity_Class, "IsSelfRejectedByAppAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.INT, JNISignature.INT ) );
		sFunction_GetAppRejectInfoAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetAppRejectInfoAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.INT, JNISignature.INT ) );
		sFunction_GetScoreAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetScoreAsync", JNISignature.Function( JNISignature.BOOL ) );
		// GetScoreAsync and PostScoreAsync each get two IDs here, told apart by the extra category
		// String.
		sFunction_GetScoreAsyncCategory = AndroidJNI.GetMethodID( aUnityActivity_Class, "GetScoreAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_PostScoreAsync = AndroidJNI.GetMethodID( aUnityActivity_Class, "PostScoreAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING ) );
		sFunction_PostScoreAsyncCategory = AndroidJNI.GetMethodID( aUnityActivity_Class, "PostScoreAsync", JNISignature.Function( JNISignature.BOOL, JNISignature.STRING, JNISignature.STRING ) );
		// Logs this group's IDs through Java, since the first-phase flag is already set.
		Information( "sFunction_StartSubWebViewer               = {0}", sFunction_StartSubWebViewer );
		Information( "sFunction_StartDialogWebViewer            = {0}", sFunction_StartDialogWebViewer );
		Information( "sFunction_ShowLeaderBoard                 = {0}", sFunction_ShowLeaderBoard );
		Information( "sFunction_ShowLeaderBoardCategory         = {0}", sFunction_ShowLeaderBoardCategory );
		Information( "sFunction_ShowAchievement                 = {0}", sFunction_ShowAchievement );
		Information( "sFunction_ShowSapInfo                     = {0}", sFunction_ShowSapInfo );
		Information( "sFunction_ShowInviteFriendDialog          = {0}", sFunction_ShowInviteFriendDialog );
		Information( "sFunction_ShowInviteFriendDialog2         = {0}", sFunction_ShowInviteFriendDialog2 );
		Information( "sFunction_GetResourceString\t           = {0}", sFunction_GetResourceString );
		Information( "sFunction_GetNickname                     = {0}", sFunction_GetNickname );
		Information( "sFunction_GetAvatarThumbnailURL           = {0}", sFunction_GetAvatarThumbnailURL );
		Information( "sFunction_GetFriendListAsync              = {0}", sFunction_GetFriendListAsync );
		Information( "sFunction_GetUserBasicInfoSelfAsync       = {0}", sFunction_GetUserBasicInfoSelfAsync );
		Information( "sFunction_GetUserBasicInfoFriendAsync     = {0}", sFunction_GetUserBasicInfoFriendAsync );
		Information( "sFunction_GetUserProfileSelfAsync         = {0}", sFunction_GetUserProfileSelfAsync );
		Information( "sFunction_GetUserProfileFriendAsync       = {0}", sFunction_GetUserProfileFriendAsync );
		Information( "sFunction_GetUserThumbnailUrlFriendAsync  = {0}", sFunction_GetUserThumbnailUrlFriendAsync );
		Information( "sFunction_GetDesignatedUserBasicInfoAsync = {0}", sFunction_GetDesignatedUserBasicInfoAsync );
		Information( "sFunction_GetDesignatedUserProfileAsync   = {0}", sFunction_GetDesignatedUserProfileAsync );
		Information( "sFunction_GetUserBasicInfoFriendsAsync    = {0}", sFunction_GetUserBasicInfoFriendsAsync );
		Information( "sFunction_GetUserProfileFriendsAsync      = {0}", sFunction_GetUserProfileFriendsAsync );
		Information( "sFunction_SetActivity                     = {0}", sFunction_SetActivity );
		Information( "sFunction_SetMessage                      = {0}", sFunction_SetMessage );
		Information( "sFunction_GetFreeWordByGroupAsync         = {0}", sFunction_GetFreeWordByGroupAsync );
		Information( "sFunction_GetFreeWordByGroupIdAsync       = {0}", sFunction_GetFreeWordByGroupIdAsync );
		Information( "sFunction_SetFreeWordAsync                = {0}", sFunction_SetFreeWordAsync );
		Information( "sFunction_DeleteFreeWordAsync             = {0}", sFunction_DeleteFreeWordAsync );
		Information( "sFunction_GetSelfRejectListAsync          = {0}", sFunction_GetSelfRejectListAsync );
		Information( "sFunction_GetPersonRejectListAsync        = {0}", sFunction_GetPersonRejectListAsync );
		Information( "sFunction_IsSelfRejectedByAppAsync        = {0}", sFunction_IsSelfRejectedByAppAsync );
		Information( "sFunction_IsSelfRejectedByAppAsync_Old    = {0}", sFunction_IsSelfRejectedByAppAsync_Old );
		Information( "sFunction_GetAppRejectInfoAsync           = {0}", sFunction_GetAppRejectInfoAsync );
		Information( "sFunction_GetMinimailUrl                  = {0}", sFunction_GetMinimailUrl );
		Information( "sFunction_GetFriendInviteUrl              = {0}", sFunction_GetFriendInviteUrl );
		Information( "sFunction_GetScoreAsync                   = {0}", sFunction_GetScoreAsync );
		Information( "sFunction_GetScoreAsyncCategory           = {0}", sFunction_GetScoreAsyncCategory );
		Information( "sFunction_PostScoreAsync                  = {0}", sFunction_PostScoreAsync );
		Information( "sFunction_PostScoreAsyncCategory          = {0}", sFunction_PostScoreAsyncCategory );

		// コールバックオブジェクト名を設定
		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_SetCallbackObjectName, MakeParams( iGaiaManager.gameObject.name ) );

		// The manager is stored and the flag raised only after every lookup and the callback-name
		// registration. Until then, every wrapper's guard returns early.
		sGaiaManager = iGaiaManager;
		sIsInitialize = true;

		return( true );
	}

	/// <summary>
	/// GaiaSDKの終了処理を行う。
	/// </summary>
	/// <param name="iGaiaManager">GaiaManager インスタンス</param>
	public static void Terminate( GaiaManager iGaiaManager )
	{
		// No-op when Initialize never succeeded, or for a manager that Initialize refused, so every
		// reset below runs only for the manager that Initialize accepted.
		if( !IsInitialize() || iGaiaManager != sGaiaManager ){ return; }

		// Sends an empty callback object name first, because this call still needs
		// sFunction_SetCallbackObjectName and the global reference.
		AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_SetCallbackObjectName, MakeParams(string.Empty) );
		// Zeroes the API method IDs. sIsInitialize is still true here and is cleared below.
		sFunction_SetCallbackObjectName = IntPtr.Zero;
		sFunction_PlatformLogin = IntPtr.Zero;
		sFunction_StartUpdaterService = IntPtr.Zero;
		sFunction_GetVersion = IntPtr.Zero;
		sFunction_IsLoggedIn = IntPtr.Zero;
		sFunction_GetUserAgent = IntPtr.Zero;
		sFunction_GetMemberId = IntPtr.Zero;
		sFunction_SetAppdata = IntPtr.Zero;
		sFunction_GetAppdata = IntPtr.Zero;
		sFunction_DeleteAppdata = IntPtr.Zero;
		sFunction_GetPaymentIdAsync = IntPtr.Zero;
		sFunction_GetPaymentStatusAsync = IntPtr.Zero;
		sFunction_GetCoin = IntPtr.Zero;
		sFunction_PaymentManager = IntPtr.Zero;
		sFunction_GetLoginTypeCode = IntPtr.Zero;
		sFunction_GetServerAddress = IntPtr.Zero;
		sFunction_GetUserHeadImage = IntPtr.Zero;
		sFunction_GetUserNiceName = IntPtr.Zero;
		sFunction_GetUserHeaderUrl = IntPtr.Zero;
		sFunction_CheckIsPaySuccess = IntPtr.Zero;
		sFunction_ReSetIsPaySuccessFlag = IntPtr.Zero;
		sFunction_GetPayIdByItemType = IntPtr.Zero;
		sFunction_DoVirtualCurrency = IntPtr.Zero;
		sFunction_GetSettlementRealUrl = IntPtr.Zero;
		sFunction_ApiRequestGet = IntPtr.Zero;
		sFunction_ApiRequestPost = IntPtr.Zero;
		sFunction_ApiRequestPut = IntPtr.Zero;
		sFunction_ApiRequestDelete = IntPtr.Zero;

		sFunction_StartSubWebViewer = IntPtr.Zero;
		sFunction_StartDialogWebViewer = IntPtr.Zero;
		sFunction_ShowLeaderBoard = IntPtr.Zero;
		sFunction_ShowLeaderBoardCategory = IntPtr.Zero;
		sFunction_ShowAchievement = IntPtr.Zero;
		sFunction_ShowSapInfo = IntPtr.Zero;
		sFunction_ShowInviteFriendDialog = IntPtr.Zero;
		sFunction_ShowInviteFriendDialog2 = IntPtr.Zero;
		sFunction_GetResourceString = IntPtr.Zero;
		sFunction_GetNickname = IntPtr.Zero;
		sFunction_GetAvatarThumbnailURL = IntPtr.Zero;
		sFunction_GetFriendListAsync = IntPtr.Zero;
		sFunction_GetUserBasicInfoSelfAsync = IntPtr.Zero;
		sFunction_GetUserBasicInfoFriendAsync = IntPtr.Zero;
		sFunction_GetUserProfileSelfAsync = IntPtr.Zero;
		sFunction_GetUserProfileFriendAsync = IntPtr.Zero;
		sFunction_GetUserThumbnailUrlFriendAsync = IntPtr.Zero;
		sFunction_GetDesignatedUserBasicInfoAsync = IntPtr.Zero;
		sFunction_GetDesignatedUserProfileAsync = IntPtr.Zero;
		sFunction_GetUserBasicInfoFriendsAsync = IntPtr.Zero;
		sFunction_GetUserProfileFriendsAsync = IntPtr.Zero;
		sFunction_SetActivity = IntPtr.Zero;
		sFunction_SetMessage = IntPtr.Zero;
		sFunction_GetFreeWordByGroupAsync = IntPtr.Zero;
		sFunction_GetFreeWordByGroupIdAsync = IntPtr.Zero;
		sFunction_SetFreeWordAsync = IntPtr.Zero;
		sFunction_DeleteFreeWordAsync = IntPtr.Zero;
		sFunction_GetSelfRejectListAsync = IntPtr.Zero;
		sFunction_GetPersonRejectListAsync = IntPtr.Zero;
		sFunction_IsSelfRejectedByAppAsync = IntPtr.Zero;
		sFunction_IsSelfRejectedByAppAsync_Old = IntPtr.Zero;
		sFunction_GetAppRejectInfoAsync = IntPtr.Zero;
		sFunction_GetMinimailUrl = IntPtr.Zero;
		sFunction_GetFriendInviteUrl = IntPtr.Zero;
		sFunction_GetScoreAsync = IntPtr.Zero;
		sFunction_GetScoreAsyncCategory = IntPtr.Zero;
		sFunction_PostScoreAsync = IntPtr.Zero;
		sFunction_PostScoreAsyncCategory = IntPtr.Zero;

		// Cleared before the global reference is deleted, so IsInitialize already reads false by
		// the time sReference_UnityActivity is released.
		sIsInitialize = false;

		// Releases the reference taken with NewGlobalRef in Initialize. Once the flag above is
		// false, a second Terminate returns at its guard, so the reference is deleted once per
		// successful Initialize.
		AndroidJNI.DeleteGlobalRef( sReference_UnityActivity );
		sReference_UnityActivity = IntPtr.Zero;
		// The log IDs go with the reference, but the first-phase flag below is what switches
		// logging back to the Unity console.
		sFunction_Information = IntPtr.Zero;
		sFunction_Warning = IntPtr.Zero;
		sFunction_Error = IntPtr.Zero;

		// Cleared last. Afterwards Information, Warning and Error print through Debug with the tag
		// prefix.
		sIsInitializeFirstPhase = false;
	}

	/// <summary>
	/// UnityActivity所属のパッケージを作成する。
	/// </summary>
	/// <returns>UnityActivity所属のパッケージ</returns>
	/// <param name="iFirst">UnityActivity所属のパッケージ前段</param>
	/// <param name="iSecond">UnityActivity所属のパッケージ後段</param>
	private static string CombinePackage( string iFirst, string iSecond )
	{
		// Plain concatenation with a single slash between the two parts. Neither part is trimmed,
		// so a trailing slash in iFirst would give a double slash.
		return( iFirst + "/" + iSecond );
	}

	/// <summary>
	/// JNIによる可変長メソッドに引数を渡すための jvalue を作る。
	/// </summary>
	/// <returns>メソッドに渡してよろしい jvalue</returns>
	/// <param name="iParams">メソッドに引き渡す可変長の引数</param>
	private static jvalue[] MakeParams( params object[] iParams )
	{
		// Creates one jvalue per argument, in call order. Java reads them by position against the
		// method's signature, so argument order at each call site must match the lookup in
		// Initialize.
		jvalue[] aParams = new jvalue[iParams.Length];
		for( int aPickUp=0; aPickUp<iParams.Length; aPickUp++ )
		{
			jvalue aParam = new jvalue();

			object aValue = iParams[aPickUp];
			// Chooses the jvalue field by the exact runtime type of the boxed argument. A null
			// argument throws NullReferenceException here.
			Type aType = aValue.GetType();
			if( aType == typeof(bool) )
			{
				aParam.z = (bool)aValue;
			}
			else if( aType == typeof(byte) )
			{
				aParam.b = (byte)aValue;
			}
			else if( aType == typeof(char) )
			{
				aParam.c = (char)aValue;
			}
			else if( aType == typeof(short) )
			{
				aParam.s = (short)aValue;
			}
			else if( aType == typeof(int) )
			{
				// No widening happens: a boxed int always lands in .i, even if the Java parameter
				// were long. Call sites must therefore box the exact type the signature names.
				aParam.i = (int)aValue;
			}
			else if( aType == typeof(long) )
			{
				aParam.j = (long)aValue;
			}
			else if( aType == typeof(float) )
			{
				aParam.f = (float)aValue;
			}
			else if( aType == typeof(double) )
			{
				aParam.d = (double)aValue;
			}
			else if( aType == typeof(string) )
			{
				// Strings become new Java strings through NewStringUTF, and the jvalue carries the
				// returned object handle in .l.
				aParam.l = AndroidJNI.NewStringUTF( (string)aValue );
			}
			else
			{
				// Any other type must already be a boxed IntPtr holding a JNI object handle.
				// Anything else fails this unboxing cast with InvalidCastException.
				aParam.l = (IntPtr)aValue;
			}

			aParams[aPickUp] = aParam;
		}

		return( aParams );
	}

	#region ログ出力関連

	/// <summary>
	/// Androidの情報ログ出力
	/// </summary>
	/// <param name="iFormat">情報ログフォーマット文字列</param>
	/// <param name="iParams">情報ログフォーマット文字列引数</param>
	public static void Information( string iFormat, params object[] iParams )
	{
		// Formats first, so a placeholder with no matching argument throws FormatException before
		// anything is printed. For example, Information("x = {0}", 5) before Initialize prints
		// "<GaiaUnity>:x = 5" through Debug.Log.
		string aMessage = string.Format( iFormat, iParams );
		// Routes to Java only while the first-phase flag is set. That flag is raised after the
		// activity reference and log IDs are stored and lowered in Terminate after they are
		// cleared.
		if( sIsInitializeFirstPhase )
		{
			// The formatted text goes across as one Java string to the Java Information method. No
			// tag prefix is added on this path.
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_Information, MakeParams( aMessage ) );
			return;
		}
		UnityEngine.Debug.Log( MESSAGE_TAG + ":" + aMessage );
	}

	/// <summary>
	/// Androidの警告ログ出力
	/// </summary>
	/// <param name="iFormat">警告ログフォーマット文字列</param>
	/// <param name="iParams">警告ログフォーマット文字列引数</param>
	public static void Warning( string iFormat, params object[] iParams )
	{
		// Same formatting and routing as Information, using the Java Warning method or
		// Debug.LogWarning.
		string aMessage = string.Format( iFormat, iParams );
		if( sIsInitializeFirstPhase )
		{
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_Warning, MakeParams( aMessage ) );
			return;
		}
		UnityEngine.Debug.LogWarning( MESSAGE_TAG + ":" + aMessage );
	}

	/// <summary>
	/// Androidのエラーログ出力
	/// </summary>
	/// <param name="iFormat">エラーログフォーマット文字列</param>
	/// <param name="iParams">エラーログフォーマット文字列引数</param>
	public static void Error( string iFormat, params object[] iParams )
	{
		// Same formatting and routing as Information, using the Java Error method or
		// Debug.LogError.
		string aMessage = string.Format( iFormat, iParams );
		if( sIsInitializeFirstPhase )
		{
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_Error, MakeParams( aMessage ) );
			return;
		}

		UnityEngine.Debug.LogError( MESSAGE_TAG + ":" + aMessage );
	}

	#endregion // ログ出力関連

	/// <summary>
	/// A callback passed before Initialize, or after Terminate, is dropped rather than stored.
	/// </summary>
	public static void SetCallback( IGaiaCallback iCallback )
	{
		if( IsInitialize() )
		{
			sCallback = iCallback;
		}
	}

	/// <summary>
	/// Returns null while not initialized, even if a callback is stored. Terminate does not clear
	/// sCallback, so a callback set earlier shows up again after the next successful Initialize.
	/// </summary>
	public static IGaiaCallback GetCallback()
	{
		if( IsInitialize() )
		{
			return sCallback;
		}
		return null;
	}

	/// <summary>
	/// Wrappers whose boolean result comes straight from the Java method. Each returns false before
	/// Initialize (the void ones just return), so false cannot tell an uninitialized SDK from a
	/// false returned by Java.
	/// </summary>
	public static class Async
	{
		/// <summary>
		/// Calls the argument-free, void Java PlatformLogin. It reports nothing back to the caller.
		/// </summary>
		public static void PlatformLogin()
		{
			if( !IsInitialize() ){ return; }
			
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_PlatformLogin, NO_PARAMS );
		}

		/// <summary>
		/// Passes the field and value as two Java strings in that order, matching the
		/// (String,String) signature. Both must be non-null.
		/// </summary>
		public static bool SetAppdata( string iField, string iValue )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_SetAppdata, MakeParams( iField, iValue ) );
		}

		/// <summary>
		/// Sends only the field name and returns Java's boolean answer. Any stored value is not
		/// returned here.
		/// </summary>
		public static bool GetAppdata( string iField )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetAppdata, MakeParams( iField ) );
		}

		public static bool DeleteAppdata( string iField )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_DeleteAppdata, MakeParams( iField ) );
		}

		/// <summary>
		/// Packs four values from iPaymentData into one JSON object under the keys CallbackUrl,
		/// FinishUrl, NotifyPidUrl and Item. That text is sent as the single String argument.
		/// </summary>
		public static bool GetPaymentId( GaiaTypes.PaymentData iPaymentData )
		{
			if( !IsInitialize() ){ return false; }

			Dictionary<string, object> aParams = new Dictionary<string, object>();
			aParams.Add("CallbackUrl", iPaymentData.GetCallbackUrl() );
			aParams.Add("FinishUrl", iPaymentData.GetFinishUrl() );
			aParams.Add("NotifyPidUrl", iPaymentData.GetNotifyPidUrl() );
			aParams.Add("Item", iPaymentData.GetItem() );
			// MiniJSON's Json.Serialize turns the dictionary into JSON text, with each value
			// serialized according to its runtime type.
			string aJson = Json.Serialize( aParams );

			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetPaymentIdAsync, MakeParams( aJson ) );
		}

		/// <summary>
		/// Sends the payment id string unchanged. Unlike GetPaymentId, no JSON is built.
		/// </summary>
		public static bool GetPaymentStatus( string iPaymentId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetPaymentStatusAsync, MakeParams( iPaymentId ) );
		}

		public static bool GetCoin()
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetCoin, NO_PARAMS );
		}

		/// <summary>
		/// Sends the whole map as one JSON object string. For example, a map with key "a" and value
		/// "1" becomes {"a":"1"}.
		/// </summary>
		public static bool DoVirtualCurrency( Dictionary<string, string> iActionMap ) {
			if( !IsInitialize() ){ return false; }

			string aJson = Json.Serialize( iActionMap );

			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_DoVirtualCurrency, MakeParams( aJson ) );
		}

		/// <summary>
		/// Returns nothing, so this call gives C# no information about the request's outcome. A
		/// null URL throws in MakeParams.
		/// </summary>
		public static void ApiRequestGet( string iURL )
		{
			if( !IsInitialize() ){ return; }
			
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ApiRequestGet, MakeParams( iURL ) );
		}

		/// <summary>
		/// The body travels as the second Java string after the URL, matching the (String,String)
		/// lookup. PUT below has the same shape.
		/// </summary>
		public static void ApiRequestPost( string iURL, string iPost )
		{
			if( !IsInitialize() ){ return; }
			
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ApiRequestPost, MakeParams( iURL, iPost ) );
		}

		public static void ApiRequestPut( string iURL, string iPut )
		{
			if( !IsInitialize() ){ return; }
			
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ApiRequestPut, MakeParams( iURL, iPut ) );
		}

		public static void ApiRequestDelete( string iURL )
		{
			if( !IsInitialize() ){ return; }
			
			AndroidJNI.CallVoidMethod( sReference_UnityActivity, sFunction_ApiRequestDelete, MakeParams( iURL ) );
		}

		#region app

		/// <summary>
		/// For GetFriendList(10, 0, true), MakeParams yields jvalues with i=10, i=0 and z=true.
		/// Those fit the (int,int,boolean) signature of GetFriendListAsync.
		/// </summary>
		public static bool GetFriendList( int iCount, int iStartIndex, bool iHasApp )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetFriendListAsync, MakeParams( iCount, iStartIndex, iHasApp ) );
		}

		public static bool GetUserBasicInfoSelf()
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserBasicInfoSelfAsync, NO_PARAMS );
		}

		/// <summary>
		/// The user id string is the only argument. The friend and designated-user wrappers below
		/// share this one-String shape.
		/// </summary>
		public static bool GetUserBasicInfoFriend( string iUserId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserBasicInfoFriendAsync, MakeParams( iUserId ) );
		}

		public static bool GetUserProfileSelf()
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserProfileSelfAsync, NO_PARAMS );
		}

		public static bool GetUserProfileFriend( string iUserId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserProfileFriendAsync, MakeParams( iUserId ) );
		}

		public static bool GetUserThumbnailUrlFriend( string iUserId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserThumbnailUrlFriendAsync, MakeParams( iUserId ) );
		}

		public static bool GetDesignatedUserBasicInfo( string iUserId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetDesignatedUserBasicInfoAsync, MakeParams( iUserId ) );
		}

		public static bool GetDesignatedUserProfile( string iUserId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetDesignatedUserProfileAsync, MakeParams( iUserId ) );
		}

		/// <summary>
		/// Same (count, start index, has-app) argument shape as GetFriendList, sent to a different
		/// Java method.
		/// </summary>
		public static bool GetUserBasicInfoFriends( int iCount, int iStartIndex, bool iHasApp )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserBasicInfoFriendsAsync, MakeParams( iCount, iStartIndex, iHasApp ) );
		}

		public static bool GetUserProfileFriends( int iCount, int iStartIndex, bool iHasApp )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetUserProfileFriendsAsync, MakeParams( iCount, iStartIndex, iHasApp ) );
		}

		/// <summary>
		/// Four strings in the order title, url, feature url, web url, matching the four-String
		/// signature from Initialize.
		/// </summary>
		public static bool SetActivity( string iTitle, string iUrl, string iFeatureUrl, string iWebUrl )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_SetActivity, MakeParams( iTitle, iUrl, iFeatureUrl, iWebUrl ) );
		}

		/// <summary>
		/// Flattens iMessageData into one JSON object. Only the first element of GetUrls() is read,
		/// split into the Urls_Title, Urls_WebValue and Urls_FeatureValue keys, so the URL
		/// collection must have at least one entry or the index fails.
		/// </summary>
		public static bool SetMessage( GaiaTypes.MessageData iMessageData )
		{
			if( !IsInitialize() ){ return false; }
			
			Dictionary<string, object> aParams = new Dictionary<string, object>();
			aParams.Add("Body", iMessageData.GetBody());
			aParams.Add("Recipients", iMessageData.GetRecipients());
			aParams.Add("Title", iMessageData.GetTitle());
			aParams.Add("Type", iMessageData.GetType());
			aParams.Add("SendMiniMail", iMessageData.GetSendMiniMail());
			aParams.Add("Urls_Title", iMessageData.GetUrls()[0].GetTitle());
			aParams.Add("Urls_WebValue", iMessageData.GetUrls()[0].GetWebValue());
			aParams.Add("Urls_FeatureValue", iMessageData.GetUrls()[0].GetFeatureValue());

			string aJson = Json.Serialize( aParams );

			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_SetMessage, MakeParams( aJson ) );
		}

		/// <summary>
		/// Group string, then count and start index as ints, matching (String,int,int).
		/// </summary>
		public static bool GetFreeWordByGroup( string iGroup, int iCount, int iStartIndex )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetFreeWordByGroupAsync, MakeParams( iGroup, iCount, iStartIndex ) );
		}

		/// <summary>
		/// Adds an id string after the group, giving (String,String,int,int).
		/// </summary>
		public static bool GetFreeWordByGroupId( string iGroup, string iId, int iCount, int iStartIndex )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetFreeWordByGroupIdAsync, MakeParams( iGroup, iId, iCount, iStartIndex ) );
		}

		public static bool SetFreeWord( string iGroup, string iData )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_SetFreeWordAsync, MakeParams( iGroup, iData ) );
		}

		public static bool DeleteFreeWord( string iGroup, string iId )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_DeleteFreeWordAsync, MakeParams( iGroup, iId ) );
		}

		/// <summary>
		/// Two ints only: count, then start index.
		/// </summary>
		public static bool GetSelfRejectList( int iCount, int iStartIndex )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetSelfRejectListAsync, MakeParams( iCount, iStartIndex ) );
		}

		public static bool GetPersonRejectList( string iUserId, int iCount, int iStartIndex )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetPersonRejectListAsync, MakeParams( iUserId, iCount, iStartIndex ) );
		}

		public static bool IsSelfRejectedByApp()
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_IsSelfRejectedByAppAsync, NO_PARAMS );
		}

		/// <summary>
		/// Same C# name as the overload above, but it calls the Java overload taking
		/// (String,int,int), stored as sFunction_IsSelfRejectedByAppAsync_Old.
		/// </summary>
		public static bool IsSelfRejectedByApp( string iUserId, int iCount, int iStartIndex )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_IsSelfRejectedByAppAsync_Old, MakeParams( iUserId, iCount, iStartIndex ) );
		}

		public static bool GetAppRejectInfo( int iCount, int iStartIndex )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetAppRejectInfoAsync, MakeParams( iCount, iStartIndex ) );
		}

		/// <summary>
		/// The argument-free GetScoreAsync. The next overload adds a category string and uses the
		/// other method ID.
		/// </summary>
		public static bool GetScore()
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetScoreAsync, NO_PARAMS );
		}

		public static bool GetScore( string iCategory )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_GetScoreAsyncCategory, MakeParams( iCategory ) );
		}

		/// <summary>
		/// The score is sent as text, not as a number. The next overload adds the category as a
		/// second string.
		/// </summary>
		public static bool PostScore( string iValue )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_PostScoreAsync, MakeParams( iValue ) );
		}

		public static bool PostScore( string iValue, string iCategory )
		{
			if( !IsInitialize() ){ return false; }
			
			return AndroidJNI.CallBooleanMethod( sReference_UnityActivity, sFunction_PostScoreAsyncCategory, MakeParams( iValue, iCategory ) );
		}
		#endregion // app
	}
}
