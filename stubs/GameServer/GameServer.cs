// Stand-in for the game's server: an HTTP listener on loopback that answers every request 200 with a small
// JSON body, and keeps and prints each request's path and body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;

public class GameServer
{
	private readonly HttpListener mListener = new HttpListener();

	/// <summary>Each request's path and body, in the order they came.</summary>
	public readonly List<string> mRequests = new List<string>();

	public GameServer( int iPort )
	{
		Url = "http://127.0.0.1:" + iPort + "/";
		mListener.Prefixes.Add( Url );
		mListener.Start();
		Listen();
	}

	public string Url { get; private set; }

	/// <summary>A port on loopback that nothing listens on.</summary>
	public static int FreePort()
	{
		TcpListener aListener = new TcpListener( IPAddress.Loopback, 0 );
		aListener.Start();
		int aPort = ((IPEndPoint)aListener.LocalEndpoint).Port;
		aListener.Stop();
		return aPort;
	}

	public void Stop() { mListener.Close(); }

	private async void Listen()
	{
		while( true )
		{
			HttpListenerContext aContext;
			try
			{
				aContext = await mListener.GetContextAsync();
			}
			catch( Exception )
			{
				return;		// stopped
			}
			string aRequest = aContext.Request.Url.AbsolutePath + " " + new StreamReader( aContext.Request.InputStream ).ReadToEnd();
			Console.WriteLine( "[GameServer] " + aRequest );
			lock( mRequests ){ mRequests.Add( aRequest ); }
			using( StreamWriter aWriter = new StreamWriter( aContext.Response.OutputStream ) ){ aWriter.Write( "{\"result\":\"ok\"}" ); }
		}
	}
}
