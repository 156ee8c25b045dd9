// Stand-in for the Android Native plugin (analytics, Twitter, toast, popup, +1 button), a service that
// cannot run here: each call prints what the phone or the service would get.
using System;
using UnityEngine;

public class SA_Singleton<T> where T : MonoBehaviour
{
	static T inst;

	/// <summary>
	/// One instance, on an object named after T.
	/// </summary>
	public static T Instance
	{
		get
		{
			if( !inst ) inst = new GameObject( typeof( T ).Name ).AddComponent<T>();
			return inst;
		}
	}
}

public class AndroidGoogleAnalytics : MonoBehaviour
{
	public void StartTracking() { Debug.Log( "GA tracking started" ); }
	public void SendEvent( string category, string action, string label ) { Send( category, action, label ); }
	public void SendEvent( string category, string action, string label, long value ) { Send( category, action, label, value ); }
	public void SendEvent( string category, string action, string label, string key, string val ) { Send( category, action, label, key + "=" + val ); }
	public void SendEvent( string category, string action, string label, long value, string key, string val ) { Send( category, action, label, value, key + "=" + val ); }

	static void Send( params object[] fields ) { Debug.Log( "GA event: " + string.Join( " | ", fields ) ); }
}

public class TWResult
{
	public bool IsSucceeded { get; private set; }
	public TWResult( bool succeeded ) { IsSucceeded = succeeded; }
}

public class AndroidTwitterManager : MonoBehaviour
{
	public Action<TWResult> OnPostingCompleteAction;

	public void Init() { Debug.Log( "Twitter init" ); }

	/// <summary>
	/// The service side: answers a post, "ok" for a success.
	/// </summary>
	void PostResult( string result )
	{
		if( OnPostingCompleteAction != null ) OnPostingCompleteAction( new TWResult( result == "ok" ) );
	}
}

public static class AndroidToast
{
	public static void ShowToastNotification( string text, int duration ) { Debug.Log( "[toast] " + text ); }
}

public static class AndroidMessage
{
	public static void Create( string title, string message ) { Debug.Log( "[" + title + "] " + message ); }
}

public enum AN_PlusBtnSize { SIZE_STANDARD }
public enum AN_PlusBtnAnnotation { ANNOTATION_NONE }

public class AN_PlusButton
{
	public bool IsShowed { get; private set; }

	public AN_PlusButton( string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation )
	{
		IsShowed = true;
		Debug.Log( "+1 button made for " + url );
	}

	public void SetGravity( TextAnchor gravity ) { Debug.Log( "+1 button at " + gravity ); }
	public void Show() { IsShowed = true; Debug.Log( "+1 button shown" ); }
	public void Hide() { IsShowed = false; Debug.Log( "+1 button hidden" ); }
}
