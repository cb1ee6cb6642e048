/*
 * Declares plain data holders for payment requests, user records and notification messages:
 * PaymentData, PeopleData, MessageDataUrls and MessageData. Each class keeps private fields behind
 * Set/Get method pairs, with no validation, so whatever a setter receives, including null, is what
 * the matching getter returns. MessageData nests an array of MessageDataUrls.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

/// <summary>
/// GAIA 型定義
/// </summary>
public static class GaiaTypes
{
	/// Payment : apply
	/// <summary>
	///    決済：申請 / Payment : apply
	/// </summary>
	public class PaymentData
	{
		/// <summary>
		/// Holds the caller's array of string dictionaries by reference; SetItem does not copy it,
		/// so later edits to that array or its dictionaries show up through GetItem.
		/// </summary>
		private Dictionary<string, string>[] mItem;
		/// <summary>
		/// All three URL fields are stored exactly as given, with no format or null check.
		/// </summary>
		private string mCallbackUrl;
		private string mFinishUrl;
		private string mNotifyPidUrl;

		/// <summary>
		/// Until the setters run, all four fields are null, and each getter returns null.
		/// </summary>
		public PaymentData()
		{
			mItem = null;
			mCallbackUrl = null;
			mFinishUrl = null;
			mNotifyPidUrl = null;
		}

		/// <summary>
		///    商品情報を設定 / Set item.
		/// </summary>
		public void SetItem(Dictionary<string, string>[] iItem) { mItem = iItem; }

		/// <summary>
		///    商品情報を取得 / Get item.
		/// </summary>
		public Dictionary<string, string>[] GetItem() { return mItem; }

		/// <summary>
		///    指定コールバックのURLを設定 / Set specified callback URL.
		/// </summary>
		public void SetCallbackUrl(string iUrl) { mCallbackUrl = iUrl; }

		/// <summary>
		///    指定コールバックのURLを取得 / Get callback URL.
		/// </summary>
		public string GetCallbackUrl() { return mCallbackUrl; }

		/// <summary>
		///    決済完了ページのURLを設定 / Set finish page URL.
		/// </summary>
		public void SetFinishUrl(string iUrl) { mFinishUrl = iUrl; }

		/// <summary>
		///    決済完了ページのURLを取得 / Get finish page URL.
		/// </summary>
		public string GetFinishUrl() { return mFinishUrl; }

		/// <summary>
		///    mixi PayのコールバックURLを設定 / Set temporary ID notification URL.
		/// </summary>
		public void SetNotifyPidUrl(string iUrl){ mNotifyPidUrl = iUrl; }

		/// <summary>
		///    mixi PayのコールバックURLを取得 / Get temporary ID notification URL.
		/// </summary>
		public string GetNotifyPidUrl() {return mNotifyPidUrl; }
	}

	/// Userinfo
	/// <summary>
	///    ユーザ情報
	/// </summary>
	public class PeopleData
	{
		/// <summary>
		/// Each field below has a matching Set/Get pair with no conversion.
		/// </summary>
		private string mAboundMe;
		private DateTime mBirthday;
		private string mBloodType;
		private string mDisplayName;
		private string mGender;
		private bool mHasApp;
		private string mId;
		private string mJobType;
		private string mNickname;
		private string mProfileUrl;
		private string mThumbnailUrl;

		public PeopleData()
		{
			mAboundMe = null;
			// DateTime is a value type and cannot be null, so the default is the local time when
			// the object was built; a PeopleData whose birthday was never set reports that
			// creation time, not an empty value.
			mBirthday = DateTime.Now;
			mBloodType = null;
			mDisplayName = null;
			mGender = null;
			// Until SetHasApp is called, GetHasApp returns false.
			mHasApp = false;
			mId = null;
			mJobType = null;
			mNickname = null;
			mProfileUrl = null;
			mThumbnailUrl = null;
		}

		public void SetAboundMe(string iAboundMe) { mAboundMe = iAboundMe; }
		public string GetAboundMe() { return mAboundMe; }

		public void SetBirthday(DateTime iBirthday) { mBirthday = iBirthday; }
		public DateTime GetBirthday() { return mBirthday; }

		public void SetBloodType(string iBloodType) { mBloodType = iBloodType; }
		public string GetBloodType() { return mBloodType; }

		public void SetDisplayName(string iDisplayName) { mDisplayName = iDisplayName; }
		public string GetDisplayName() { return mDisplayName; }

		public void SetGender(string iGender) { mGender = iGender; }
		public string GetGender() { return mGender; }

		public void SetHasApp(bool iHasApp) { mHasApp = iHasApp; }
		public bool GetHasApp() { return mHasApp; }

		public void SetId(string iId) { mId = iId; }
		public string GetId() { return mId; }

		public void SetJobType(string iJobType) { mJobType = iJobType; }
		public string GetJobType() { return mJobType; }

		public void SetNickname(string iNickname) { mNickname = iNickname; }
		public string GetNickname() { return mNickname; }

		public void SetProfileUrl(string iProfileUrl) { mProfileUrl = iProfileUrl; }
		public string GetProfileUrl() { return mProfileUrl; }

		public void SetThumbnailUrl(string iThumbnailUrl) { mThumbnailUrl = iThumbnailUrl; }
		public string GetThumbnailUrl() { return mThumbnailUrl; }
	}

	/// MessageData : Urls
	/// <summary>
	///    送信メッセージのURL情報
	/// </summary>
	public class MessageDataUrls
	{
		private string mTitle;
		private string mWebValue;
		private string mFeatureValue;

		/// <summary>
		/// Title, web value and feature value all start as null.
		/// </summary>
		public MessageDataUrls()
		{
			mTitle = null;
			mWebValue = null;
			mFeatureValue = null;
		}

		public void SetTitle(string iTitle) { mTitle = iTitle; }
		public string GetTitle() { return mTitle; }

		public void SetWebValue(string iValue) { mWebValue = iValue; }
		public string GetWebValue() { return mWebValue; }

		public void SetFeatureValue(string iValue) { mFeatureValue = iValue; }
		public string GetFeatureValue() { return mFeatureValue; }
	}

	/// Notification : Message
	/// <summary>
	///    メッセージのみの通知
	/// </summary>
	public class MessageData
	{
		private string mBody;
		private string mRecipients;
		private string mTitle;
		private string mType;
		/// <summary>
		/// Kept as a string rather than a bool, so the caller supplies the exact text that will be
		/// stored.
		/// </summary>
		private string mSendMiniMail;
		/// <summary>
		/// Array of link entries, held by reference and not copied.
		/// </summary>
		private MessageDataUrls[] mUrls;

		/// <summary>
		/// All fields start as null, including the URL array, so GetUrls returns null rather than
		/// an empty array until SetUrls is called.
		/// </summary>
		public MessageData()
		{
			mBody = null;
			mRecipients = null;
			mTitle = null;
			mType = null;
			mSendMiniMail = null;
			mUrls = null;
		}

		public void SetBody(string iBody) { mBody = iBody; }
		public string GetBody() { return mBody; }

		public void SetRecipients(string iRecipients) { mRecipients = iRecipients; }
		public string GetRecipients() { return mRecipients; }

		public void SetTitle(string iTitle) { mTitle = iTitle; }
		public string GetTitle() { return mTitle; }

		public void SetType(string iType) { mType = iType; }
		/// <summary>
		/// This method hides object.GetType: on a MessageData-typed expression it returns the
		/// stored type string, but through an object or base reference the runtime System.Type is
		/// returned instead.
		/// </summary>
		public string GetType() { return mType; }

		public void SetSendMiniMail(string iValue) { mSendMiniMail = iValue; }
		public string GetSendMiniMail() { return mSendMiniMail; }

		/// <summary>
		/// Stores the caller's array itself, so later changes to its elements are visible through
		/// GetUrls.
		/// </summary>
		public void SetUrls(MessageDataUrls[] iUrls) { mUrls = iUrls; }
		public MessageDataUrls[] GetUrls() { return mUrls; }
	}
}
