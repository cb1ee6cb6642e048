// Stand-in for the SDK's Android side: the Java class that Gaia reaches through AndroidJNI, with its
// static sInstance and one method for each native method that Gaia.Initialize looks up. Each records
// its call (for the tests) and logs it. Queries answer a plain text, requests are accepted, billing
// answers unpaid, and nothing answers on its own: Answer() sends a platform answer as the SDK does.
using System.Collections.Generic;
using UnityEngine;

namespace jp.co.mti.gaia.android.sdk.unity
{
	public class GaiaUnityActivity
	{
		public static GaiaUnityActivity sInstance = new GaiaUnityActivity();

		/// <summary>Each call as "Name(arg, arg)", in the order they came.</summary>
		public readonly List<string> mCalls = new List<string>();

		private string mCallbackObjectName = string.Empty;

		/// <summary>CheckIsPaySuccess's answer: 3 none, 0 unpaid, 1 paid, 2 waiting.</summary>
		private int mPayResult = 3;

		/// <summary>Sends a platform answer's JSON to the callback object, as the SDK does.</summary>
		public void Answer( string iJson )
		{
			GameObject.Find( mCallbackObjectName ).SendMessage( "GaiaCallback", iJson );
		}

		/// <summary>Sets the billing's result, for a test: 1 paid, 2 waiting.</summary>
		public void SetPayResult( int iResult ) { mPayResult = iResult; }

		private string Record( string iName, params object[] iArgs )
		{
			string aCall = iName + "(" + string.Join( ", ", iArgs ) + ")";
			mCalls.Add( aCall );
			Debug.Log( "GaiaUnityActivity." + aCall );
			return aCall;
		}

		private bool Accept( string iName, params object[] iArgs )
		{
			Record( iName, iArgs );
			return true;
		}

		public void Information( string iMessage ) { Record( "Information", iMessage ); }
		public void Warning( string iMessage ) { Record( "Warning", iMessage ); }
		public void Error( string iMessage ) { Record( "Error", iMessage ); }

		public void SetCallbackObjectName( string iName )
		{
			Record( "SetCallbackObjectName", iName );
			mCallbackObjectName = iName;
		}

		// Queries: the answer is the call itself, as text.
		public string GetVersion() { return Record( "GetVersion" ); }
		public string GetUserAgent() { return Record( "GetUserAgent" ); }
		public string GetMemberId() { return Record( "GetMemberId" ); }
		public string GetSettlementRealUrl() { return Record( "GetSettlementRealUrl" ); }
		public string GetLoginTypeCode() { return Record( "GetLoginTypeCode" ); }
		public string GetServerAddress() { return Record( "GetServerAddress" ); }
		public string GetUserHeadImage() { return Record( "GetUserHeadImage" ); }
		public string GetUserNiceName() { return Record( "GetUserNiceName" ); }
		public string GetUserHeaderUrl() { return Record( "GetUserHeaderUrl" ); }
		public string GetResourceString( string iKey ) { return Record( "GetResourceString", iKey ); }
		public string GetNickname() { return Record( "GetNickname" ); }
		public string GetAvatarThumbnailURL() { return Record( "GetAvatarThumbnailURL" ); }
		public string GetMinimailUrl() { return Record( "GetMinimailUrl" ); }
		public string GetFriendInviteUrl() { return Record( "GetFriendInviteUrl" ); }

		public bool IsLoggedIn()
		{
			Record( "IsLoggedIn" );
			return false;
		}

		// Billing
		public void PaymentManager( string iUserId, string iProductId )
		{
			Record( "PaymentManager", iUserId, iProductId );
			mPayResult = 0;
		}

		public int CheckIsPaySuccess()
		{
			Record( "CheckIsPaySuccess" );
			return mPayResult;
		}

		public void ReSetIsPaySuccessFlag()
		{
			Record( "ReSetIsPaySuccessFlag" );
			mPayResult = 3;
		}

		public string GetPayIdByItemType( int iItemType )
		{
			Record( "GetPayIdByItemType", iItemType );
			return "PAY" + iItemType.ToString( "D3" );
		}

		// Screens
		public void PlatformLogin() { Record( "PlatformLogin" ); }
		public void StartUpdaterService() { Record( "StartUpdaterService" ); }
		public void StartSubWebViewer( string iUrl ) { Record( "StartSubWebViewer", iUrl ); }
		public void StartDialogWebViewer( string iUrl ) { Record( "StartDialogWebViewer", iUrl ); }
		public void ShowLeaderBoard() { Record( "ShowLeaderBoard" ); }
		public void ShowLeaderBoardCategory( string iCategory ) { Record( "ShowLeaderBoardCategory", iCategory ); }
		public void ShowAchievement() { Record( "ShowAchievement" ); }
		public void ShowSapInfo() { Record( "ShowSapInfo" ); }
		public void ShowInviteFriendDialog() { Record( "ShowInviteFriendDialog" ); }
		public void ShowInviteFriendDialog( string iUrl, string iSubject, string iBody ) { Record( "ShowInviteFriendDialog", iUrl, iSubject, iBody ); }

		// Requests: accepted; the answer comes later through Answer().
		public void ApiRequestGet( string iUrl ) { Record( "ApiRequestGet", iUrl ); }
		public void ApiRequestPost( string iUrl, string iPost ) { Record( "ApiRequestPost", iUrl, iPost ); }
		public void ApiRequestPut( string iUrl, string iPut ) { Record( "ApiRequestPut", iUrl, iPut ); }
		public void ApiRequestDelete( string iUrl ) { Record( "ApiRequestDelete", iUrl ); }
		public bool SetAppdata( string iField, string iValue ) { return Accept( "SetAppdata", iField, iValue ); }
		public bool GetAppdata( string iField ) { return Accept( "GetAppdata", iField ); }
		public bool DeleteAppdata( string iField ) { return Accept( "DeleteAppdata", iField ); }
		public bool GetPaymentIdAsync( string iJson ) { return Accept( "GetPaymentIdAsync", iJson ); }
		public bool GetPaymentStatusAsync( string iPaymentId ) { return Accept( "GetPaymentStatusAsync", iPaymentId ); }
		public bool GetCoin() { return Accept( "GetCoin" ); }
		public bool DoVirtualCurrency( string iJson ) { return Accept( "DoVirtualCurrency", iJson ); }
		public bool GetFriendListAsync( int iCount, int iStartIndex, bool iHasApp ) { return Accept( "GetFriendListAsync", iCount, iStartIndex, iHasApp ); }
		public bool GetUserBasicInfoSelfAsync() { return Accept( "GetUserBasicInfoSelfAsync" ); }
		public bool GetUserBasicInfoFriendAsync( string iUserId ) { return Accept( "GetUserBasicInfoFriendAsync", iUserId ); }
		public bool GetUserProfileSelfAsync() { return Accept( "GetUserProfileSelfAsync" ); }
		public bool GetUserProfileFriendAsync( string iUserId ) { return Accept( "GetUserProfileFriendAsync", iUserId ); }
		public bool GetUserThumbnailUrlFriendAsync( string iUserId ) { return Accept( "GetUserThumbnailUrlFriendAsync", iUserId ); }
		public bool GetDesignatedUserBasicInfoAsync( string iUserId ) { return Accept( "GetDesignatedUserBasicInfoAsync", iUserId ); }
		public bool GetDesignatedUserProfileAsync( string iUserId ) { return Accept( "GetDesignatedUserProfileAsync", iUserId ); }
		public bool GetUserBasicInfoFriendsAsync( int iCount, int iStartIndex, bool iHasApp ) { return Accept( "GetUserBasicInfoFriendsAsync", iCount, iStartIndex, iHasApp ); }
		public bool GetUserProfileFriendsAsync( int iCount, int iStartIndex, bool iHasApp ) { return Accept( "GetUserProfileFriendsAsync", iCount, iStartIndex, iHasApp ); }
		public bool SetActivity( string iTitle, string iUrl, string iFeatureUrl, string iWebUrl ) { return Accept( "SetActivity", iTitle, iUrl, iFeatureUrl, iWebUrl ); }
		public bool SetMessage( string iJson ) { return Accept( "SetMessage", iJson ); }
		public bool GetFreeWordByGroupAsync( string iGroup, int iCount, int iStartIndex ) { return Accept( "GetFreeWordByGroupAsync", iGroup, iCount, iStartIndex ); }
		public bool GetFreeWordByGroupIdAsync( string iGroup, string iId, int iCount, int iStartIndex ) { return Accept( "GetFreeWordByGroupIdAsync", iGroup, iId, iCount, iStartIndex ); }
		public bool SetFreeWordAsync( string iGroup, string iData ) { return Accept( "SetFreeWordAsync", iGroup, iData ); }
		public bool DeleteFreeWordAsync( string iGroup, string iId ) { return Accept( "DeleteFreeWordAsync", iGroup, iId ); }
		public bool GetSelfRejectListAsync( int iCount, int iStartIndex ) { return Accept( "GetSelfRejectListAsync", iCount, iStartIndex ); }
		public bool GetPersonRejectListAsync( string iUserId, int iCount, int iStartIndex ) { return Accept( "GetPersonRejectListAsync", iUserId, iCount, iStartIndex ); }
		public bool IsSelfRejectedByAppAsync() { return Accept( "IsSelfRejectedByAppAsync" ); }
		public bool IsSelfRejectedByAppAsync( string iUserId, int iCount, int iStartIndex ) { return Accept( "IsSelfRejectedByAppAsync", iUserId, iCount, iStartIndex ); }
		public bool GetAppRejectInfoAsync( int iCount, int iStartIndex ) { return Accept( "GetAppRejectInfoAsync", iCount, iStartIndex ); }
		public bool GetScoreAsync() { return Accept( "GetScoreAsync" ); }
		public bool GetScoreAsync( string iCategory ) { return Accept( "GetScoreAsync", iCategory ); }
		public bool PostScoreAsync( string iValue ) { return Accept( "PostScoreAsync", iValue ); }
		public bool PostScoreAsync( string iValue, string iCategory ) { return Accept( "PostScoreAsync", iValue, iCategory ); }
	}
}
