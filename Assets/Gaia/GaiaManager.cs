using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class GaiaManager : MonoBehaviour
{
	public int ApplicationID;

    void Awake()
    {
        // Initialize rejecting this manager means another instance already holds the role or setup
        // failed, so this object removes itself before Start or OnDestroy logic matters.
        if (!Gaia.Initialize(this))
        {
            // Deactivating first keeps the rest of this frame from running scripts on the object,
            // because Destroy only takes effect at the end of the frame.
            gameObject.SetActiveRecursively(false);

            Destroy(gameObject);
			return;
        }

        // Kept across scene loads so native callbacks, which target this object by name, still
        // find it.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
		// Attaches the main thread to the Java VM before any JNI call from this object.
		AndroidJNI.AttachCurrentThread();
    }

    void OnDestroy()
    {
        // Also runs for a rejected duplicate destroyed in Awake; Terminate ignores instances that
        // Initialize refused.
        Gaia.Terminate(this);
    }

	//=============================================================================
	// called from native.
	//=============================================================================
	#region called from native.

	/// GAIA -> Application
	/// <summary>
	///    アプリ側にコールバックする / Call back to the UnityApp.
	/// </summary>
	/// <param name="iJsonParameters">JSON文字列 / JSON string</param>
	void GaiaCallback(string iJsonParameters)
	{
		// Returns null until a handler is registered, and callbacks that arrive before then are
		// dropped after logging.
		IGaiaCallback lCallback = Gaia.GetCallback();				// IGaiaCallbackのインスタンスを取得する / Get instance of IGaiaCallback

		if (lCallback == null)
		{
			Gaia.Error("{0}", "GaiaCallback has not been set. Please set in Gaia.SetCallback().");
			return;
		}

		// The JSON top level must be an object; an array or invalid text makes this cast throw or
		// pass null to Call.
		lCallback.Call((Dictionary<string, object>)Json.Deserialize(iJsonParameters));
	}
	#endregion
}
