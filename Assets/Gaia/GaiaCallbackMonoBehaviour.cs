using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Dispatch base for platform results: Call looks up a method by the callback's API name, so each
/// virtual below must keep its exact name and take one Result_XXXX argument.
/// </summary>
public class GaiaCallbackMonoBehaviour : MonoBehaviour, IGaiaCallback
{
	//=========================================================================
	// iOSアプリのみで使用
	//=========================================================================
	#region iOSアプリのみで使用

	/// <summary>
	///    プラットフォーム：ログイン
	/// </summary>
	/// <param name="iResult">ログインの時だけに使用する</param>
	protected virtual void PlatformLogin(GaiaCallback.Result_PlatformLogin iResult)
	{
		// Default for any result the subclass does not handle: it only logs the method name, so an
		// unhandled callback is reported rather than thrown.
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	#endregion

	//=========================================================================
	// use it in product
	//=========================================================================
	#region use it in product

	/// Application -> GAIA : update
	/// <summary>
	///    アプリケーションログインID：更新
	/// </summary>
	/// <param name="iResult">アプリケーションログインID：更新の時だけに使用する</param>
	protected virtual void SetAppdata(GaiaCallback.Result_SetAppdata iResult)
	{
		// Overrides must keep this name and stay non-public instance methods, since Call finds
		// them by the incoming ApiName with NonPublic and Instance binding flags.
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Application -> GAIA : get
	/// <summary>
	///    アプリケーションログインID：取得
	/// </summary>
	/// <param name="iResult">アプリケーションログインID：取得の時だけに使用する</param>
	protected virtual void GetAppdata(GaiaCallback.Result_GetAppdata iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Application -> GAIA : delete
	/// <summary>
	///    アプリケーションログインID：削除
	/// </summary>
	/// <param name="iResult">アプリケーションログインID：削除の時だけに使用する</param>
	protected virtual void DeleteAppdata(GaiaCallback.Result_DeleteAppdata iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Payment : apply
	/// <summary>
	///    決済：申請
	/// </summary>
	/// <param name="iResult">決済：申請の時だけに使用する</param>
	protected virtual void GetPaymentId( GaiaCallback.Result_GetPaymentId iResult)
	{
		// Renaming this method or changing its parameter type breaks dispatch at runtime, not at
		// compile time, because it is only reached through reflection.
		Gaia.Error( "{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Payment : verify
	/// <summary>
	///    決済：照合
	/// </summary>
	/// <param name="iResult">決済：照合の時だけに使用する</param>
	protected virtual void GetPaymentStatus(GaiaCallback.Result_GetPaymentStatus iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Virtual currency : status
	/// <summary>
	///    仮想通貨：残高確認
	/// </summary>
	/// <param name="iResult">仮想通貨：残高確認の時だけに使用する</param>
	protected virtual void GetCoin(GaiaCallback.Result_GetCoin iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Virtual currency : update
	/// <summary>
	///    仮想通貨：更新
	/// </summary>
	/// <param name="iResult">仮想通貨：更新の時だけに使用する</param>
	protected virtual void DoVirtualCurrency(GaiaCallback.Result_DoVirtualCurrency iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// API request : get
	/// <summary>
	///    APIリクエスト Get
	/// </summary>
	/// <param name="iResult">APIリクエスト Get の時だけに使用する</param>
	protected virtual void ApiRequestGet(GaiaCallback.Result_ApiRequestGet iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// API request : post
	/// <summary>
	///    APIリクエスト Post
	/// </summary>
	/// <param name="iResult">APIリクエスト Post の時だけに使用する</param>
	protected virtual void ApiRequestPost(GaiaCallback.Result_ApiRequestPost iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// API request : put
	/// <summary>
	///    APIリクエスト Put
	/// </summary>
	/// <param name="iResult">APIリクエスト Put の時だけに使用する</param>
	protected virtual void ApiRequestPut(GaiaCallback.Result_ApiRequestPut iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// API request : delete
	/// <summary>
	///    APIリクエスト Delete
	/// </summary>
	/// <param name="iResult">APIリクエスト Delete の時だけに使用する</param>
	protected virtual void ApiRequestDelete(GaiaCallback.Result_ApiRequestDelete iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Application -> GAIA : basic friends
	/// <summary>
	///    Android：アプリケーションのみ： 自分の友達一覧情報取得
	/// </summary>
	/// <param name="iResult">Android：アプリケーションのみ： 自分の友達一覧情報取得 の時だけに使用する</param>
	protected virtual void GetFriendList(GaiaCallback.Result_GetFriendList iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Application -> GAIA : basic myself
	/// <summary>
	///    Android：アプリケーションのみ： 自分のお友達情報（簡易版）取得
	/// </summary>
	/// <param name="iResult">Android： アプリケーションのみ： 自分のお友達情報（簡易版）取得 の時だけに使用する</param>
	protected virtual void GetUserBasicInfoSelf(GaiaCallback.Result_GetUserBasicInfoSelf iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Application -> GAIA : basic friend
	/// <summary>
	///    Android：アプリケーションのみ： 指定ユーザのお友達情報（簡易版）取得
	/// </summary>
	/// <param name="iResult">Android：アプリケーションのみ： 指定ユーザのお友達情報（簡易版）取得 の時だけに使用する</param>
	protected virtual void GetUserBasicInfoFriend(GaiaCallback.Result_GetUserBasicInfoFriend iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Plugin : myself
	/// <summary>
	///    Android：プラグインのみ： 自分のプロフィール情報取得
	/// </summary>
	/// <param name="iResult">Android：プラグインのみ： 自分のプロフィール情報取得 の時だけに使用する</param>
	protected virtual void GetUserProfileSelf(GaiaCallback.Result_GetUserProfileSelf iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Plugin : friend
	/// <summary>
	///    Android：プラグインのみ： 指定ユーザのプロフィール情報取得 
	/// </summary>
	/// <param name="iResult">Android：プラグインのみ： 指定ユーザのプロフィール情報取得 の時だけに使用する</param>
	protected virtual void GetUserProfileFriend(GaiaCallback.Result_GetUserProfileFriend iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Plugin : thumbnail
	/// <summary>
	///    Android：プラグインのみ： 指定ユーザのサムネイル取得 
	/// </summary>
	/// <param name="iResult">Android：プラグインのみ： 指定ユーザのサムネイル取得 の時だけに使用する</param>
	protected virtual void GetUserThumbnailUrlFriend(GaiaCallback.Result_GetUserThumbnailUrlFriend iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Plugin : designated basic
	/// <summary>
	///    Android：プラグインのみ： 複数ユーザのお友達情報取得 
	/// </summary>
	/// <param name="iResult">Android：プラグインのみ： 複数ユーザのお友達情報取得  の時だけに使用する</param>
	protected virtual void GetDesignatedUserBasicInfo(GaiaCallback.Result_GetDesignatedUserBasicInfo iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Android : Plugin : designated profiles
	/// <summary>
	///    Android：プラグインのみ： 複数ユーザのプロフィール情報取得 
	/// </summary>
	/// <param name="iResult">Android：プラグインのみ： 複数ユーザのプロフィール情報取得  の時だけに使用する</param>
	protected virtual void GetDesignatedUserProfile(GaiaCallback.Result_GetDesignatedUserProfile iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Unsupported : Android ... will be old
	/// <summary>
	///    [未サポート]Android：プラグインのみ： 自分の友達情報（簡易版）取得 ： 未サポート
	/// </summary>
	/// <param name="iResult">[未サポート]Android：プラグインのみ： 自分の友達情報（簡易版）取得 ： 未サポート の時だけに使用する</param>
	protected virtual void GetUserBasicInfoFriends(GaiaCallback.Result_GetUserBasicInfoFriends iResult)
	{
		// Still needed as a dispatch target: if a result with this API name arrives and the method
		// is gone, InvokeMember throws instead of logging.
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Unsupported : Android ... will be old
	/// <summary>
	///    [未サポート]Android：プラグインのみ： 自分のプロフィール情報取得 ： 未サポート
	/// </summary>
	/// <param name="iResult">[未サポート]Android：プラグインのみ： 自分のプロフィール情報取得 ： 未サポート の時だけに使用する</param>
	protected virtual void GetUserProfileFriends(GaiaCallback.Result_GetUserProfileFriends iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Notification : Activity
	/// <summary>
	///    アクティビティのみの通知：登録
	/// </summary>
	/// <param name="iResult">アクティビティのみの通知：登録 の時だけに使用する</param>
	protected virtual void SetActivity(GaiaCallback.Result_SetActivity iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Notification : Message
	/// <summary>
	///    メッセージのみの通知：登録
	/// </summary>
	/// <param name="iResult">メッセージのみの通知：登録 の時だけに使用する</param>
	protected virtual void SetMessage(GaiaCallback.Result_SetMessage iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Free text : Get
	/// <summary>
	///    フリーテキスト：取得
	/// </summary>
	/// <param name="iResult">フリーテキスト：取得 の時だけに使用する</param>
	protected virtual void GetFreeWordByGroup(GaiaCallback.Result_GetFreeWordByGroup iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Free text : Get
	/// <summary>
	///    フリーテキスト：取得
	/// </summary>
	/// <param name="iResult">フリーテキスト：取得 の時だけに使用する</param>
	protected virtual void GetFreeWordByGroupId( GaiaCallback.Result_GetFreeWordByGroupId iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Free text : Post
	/// <summary>
	///    フリーテキスト：更新
	/// </summary>
	/// <param name="iResult">フリーテキスト：更新 の時だけに使用する</param>
	protected virtual void SetFreeWord(GaiaCallback.Result_SetFreeWord iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Free text : Delete
	/// <summary>
	///    フリーテキスト：削除
	/// </summary>
	/// <param name="iResult">フリーテキスト：削除 の時だけに使用する</param>
	protected virtual void DeleteFreeWord(GaiaCallback.Result_DeleteFreeWord iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Reject : IsSelfRejected
	/// <summary>
	///    リジェクト：本人の拒否設定アプリケーション一覧取得 (Rejectアプリケーション)
	/// </summary>
	/// <param name="iResult">リジェクト：本人の拒否設定アプリケーション一覧取得 (Rejectアプリケーション) の時だけに使用する</param>
	protected virtual void GetSelfRejectList(GaiaCallback.Result_GetSelfRejectList iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Reject : IsRejected
	/// <summary>
	///    リジェクト：対象者の拒否設定情報取得
	/// </summary>
	/// <param name="iResult">リジェクト：対象者の拒否設定情報取得 の時だけに使用する</param>
	protected virtual void GetPersonRejectList(GaiaCallback.Result_GetPersonRejectList iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Reject : SelfRejected
	/// <summary>
	///    リジェクト：本人の拒否設定情報取得
	/// </summary>
	/// <param name="iResult">リジェクト：本人の拒否設定情報取得 の時だけに使用する</param>
	protected virtual void IsSelfRejectedByApp(GaiaCallback.Result_IsSelfRejectedByApp iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Reject : RejectAppInfo
	/// <summary>
	///    リジェクト：おたずねアプリケーションの名称を取得
	/// </summary>
	/// <param name="iResult">リジェクト：おたずねアプリケーションの名称を取得 の時だけに使用する</param>
	protected virtual void GetAppRejectInfo(GaiaCallback.Result_GetAppRejectInfo iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Score : Get
	/// <summary>
	///    スコア：取得
	/// </summary>
	/// <param name="iResult">スコア：取得 の時だけに使用する</param>
	protected virtual void GetScore(GaiaCallback.Result_GetScore iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	/// Score : Post
	/// <summary>
	///    スコア：送信
	/// </summary>
	/// <param name="iResult">スコア：送信 の時だけに使用する</param>
	protected virtual void PostScore(GaiaCallback.Result_PostScore iResult)
	{
		Gaia.Error("{0}() is not override.", MethodInfo.GetCurrentMethod().Name);
	}

	#endregion

	/// Gaia から結果が返された時に呼び出される / It is called when GAIA hands over result.
	/// <summary>
	///    GAIA から結果が返された時に呼び出される / It is called when GAIA hands over result.
	/// </summary>
	/// <param name="iParameters">GAIA の返した結果 / The result that GAIA has return</param>
	public void Call(Dictionary<string, object> iParameters)
	{
		// Throws KeyNotFoundException when the payload has no ApiName key, and
		// InvalidCastException when the value is not a string.
		string lApiName = (string)iParameters[GaiaCallback.PARAMETER_API_NAME];				// API名を取得 / Get API name.

		// GaiaCallback の GetResult() から Result_XXXX型（コールバックのAPI結果）を取得し
		// object 配列に詰め込む / Get Result_XXXX (callback API result) from GaiaCallback.GetResult()
		// and pack it in array of object
		object[] lArguments = new object[] { GaiaCallback.GetResult(iParameters) };					

		// see http://msdn.microsoft.com/ja-jp/library/system.type.invokemember(v=vs.90).aspx
		// Inbind method: https://msdn.microsoft.com/en-us/library/system.type.invokemember.aspx

		BindingFlags lFlags = 
			BindingFlags.InvokeMethod |
			BindingFlags.NonPublic |
			BindingFlags.Instance;

		// This is the runtime instance, so GetType() below returns the subclass and its overrides
		// are the ones bound.
		GaiaCallbackMonoBehaviour lConfig = this;												// GaiaCallbackMonoBehaviourに設定した実装を取得する / Get the implement set to GaiaCallbackMonoBehaviour

		// A name with no matching method throws MissingMethodException. Exceptions raised inside a
		// handler surface wrapped in TargetInvocationException.
		GetType().InvokeMember(lApiName, lFlags, null, lConfig, lArguments);					// lApiNameのメソッドを呼び出します（Result_XXXXはすでに C#側の実装で用意されているので）
	}
}
