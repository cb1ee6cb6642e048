// Stand-in for the Unity engine's services (UnityEngine): the console log, Random, PlayerPrefs and Time in
// memory, Resources read from a Resources folder beside the program, and WWW as a real HTTP POST.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log( object iMessage ) { Console.WriteLine( iMessage ); }
		public static void LogWarning( object iMessage ) { Console.WriteLine( "[Warning] " + iMessage ); }
		public static void LogError( object iMessage ) { Console.WriteLine( "[Error] " + iMessage ); }
	}

	public static class Random
	{
		private static readonly System.Random sRandom = new System.Random();

		/// <summary>From iMin to iMax, iMax excluded.</summary>
		public static int Range( int iMin, int iMax ) { return sRandom.Next( iMin, iMax ); }
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> sInts = new Dictionary<string, int>();

		public static void SetInt( string iKey, int iValue ) { sInts[iKey] = iValue; }

		public static int GetInt( string iKey )
		{
			sInts.TryGetValue( iKey, out int aValue );
			return aValue;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Resources
	{
		/// <summary>The asset at Resources/iPath.* beside the program, as a Texture2D named after the file; null if there is none.</summary>
		public static Object Load( string iPath )
		{
			string aFolder = Path.Combine( AppContext.BaseDirectory, "Resources", Path.GetDirectoryName( iPath ) );
			string aName = Path.GetFileName( iPath );
			if( !Directory.Exists( aFolder ) || Directory.GetFiles( aFolder, aName + ".*" ).Length == 0 ){ return null; }
			return new Texture2D { name = aName };
		}
	}

	/// <summary>
	/// An HTTP POST of iPostData to iUrl; isDone once the answer or an error has come back.
	/// </summary>
	public class WWW
	{
		private static readonly HttpClient sClient = new HttpClient();
		private readonly Task mPost;

		public WWW( string iUrl, byte[] iPostData )
		{
			mPost = Post( iUrl, iPostData );
		}

		public bool isDone { get { return mPost.IsCompleted; } }
		public string text { get; private set; }
		public string error { get; private set; }

		private async Task Post( string iUrl, byte[] iPostData )
		{
			try
			{
				HttpResponseMessage aResponse = await sClient.PostAsync( iUrl, new ByteArrayContent( iPostData ) );
				text = await aResponse.Content.ReadAsStringAsync();
				if( !aResponse.IsSuccessStatusCode ){ error = (int)aResponse.StatusCode + " " + aResponse.ReasonPhrase; }
			}
			catch( Exception aException )
			{
				error = aException.Message;
			}
		}
	}
}
