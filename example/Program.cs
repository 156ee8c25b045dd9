// The host's part, which Unity and its scene file do: builds the lobby scene in code, launches, plays
// frames and passes the player's typed input. Art is left blank.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Lobby
{
	public static List<UILabel> labels = new List<UILabel>();
	public static GameObject coin;

	/// <summary>
	/// The lobby scene; nothing has woken but what AddComponent wakes, and no frame has played.
	/// </summary>
	public static void Build()
	{
		labels.Clear();
		GameObject lobby = new GameObject( "Lobby" );
		foreach( Type type in new[]{ typeof( csData ), typeof( csInfo ), typeof( Linguist ), typeof( csLobbyManager ), typeof( csMercManager ), typeof( csItemManager ), typeof( csSellsword ) } )
			Wire( lobby.AddComponent( type ) );
		csMercManager.Inst.weaponView.SetActive( false );
		csMercManager.Inst.TransformerBox.Box = Part( "TransformerBox", typeof( GameObject ), lobby.transform ) as GameObject;
		Wire( csLobbyManager.Inst.DeployBox.AddComponent<csDeployBoxManager>() );
		Wire( new GameObject( "Tutorial" ).AddComponent<csTutorial>() );
		foreach( string btn in new[]{ "MercBtn", "ReadyBtn", "StanceChangeBtn", "l2" } ) new GameObject( btn );
		new GameObject( "BGM" ).AddComponent<AudioSource>().Play();

		GameObject uiRoot = new GameObject( "UIRoot" );
		uiRoot.AddComponent<UIRoot>();
		uiRoot.AddComponent<csUIRootModifier>();
		GameObject uiCam = new GameObject( "UICamera" );
		uiCam.AddComponent<Camera>().orthographicSize = 1f;
		uiCam.AddComponent<UICamera>();
		new GameObject( "GoldCounter" ).AddComponent<csCoinDestination>().transform.position = new Vector3( 1f, 0.8f, 0f );
		coin = new GameObject( "Coin" );
		coin.SetActive( false );
		Wire( coin.AddComponent<csCoin>() );

		GameObject knight = new GameObject( "Knight" );
		knight.transform.position = new Vector3( 4f, 0f, 0f );
		GameObject cam = new GameObject( "MainCamera" );
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3( 0f, 0f, -10f );
		cam.AddComponent<Camera>();
		cam.AddComponent<csFollowCamera>().target = knight.transform;
		csEnding ending = new GameObject( "Ending" ).AddComponent<csEnding>();
		ending.transform.localEulerAngles = new Vector3( 0f, 180f, 0f );
		ending.chara = knight.transform;

		new GameObject( "Analysis" ).AddComponent<csAnalysis>();
		new GameObject( "Twitter" ).AddComponent<csTwitter>();
		new GameObject( "GooglePlus" ).AddComponent<csGooglePlusButton>();
	}

	/// <summary>
	/// Gives each empty serialized field of c, and each empty element of its arrays, a child object
	/// named after it, as the scene file would. Objects whose names end in "Box" start closed.
	/// </summary>
	static void Wire( Component c )
	{
		foreach( FieldInfo f in c.GetType().GetFields( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ) )
		{
			if( !f.IsPublic && !f.IsDefined( typeof( SerializeField ) ) ) continue;
			if( f.FieldType.IsArray && typeof( UnityEngine.Object ).IsAssignableFrom( f.FieldType.GetElementType() ) )
			{
				Array parts = (Array)f.GetValue( c );
				for( int i = 0 ; i < parts.Length ; ++i )
					if( parts.GetValue( i ) == null ) parts.SetValue( Part( f.Name + i, f.FieldType.GetElementType(), c.transform ), i );
			}
			else if( typeof( UnityEngine.Object ).IsAssignableFrom( f.FieldType ) && f.GetValue( c ) == null )
				f.SetValue( c, Part( f.Name, f.FieldType, c.transform ) );
		}
	}

	static object Part( string name, Type type, Transform parent )
	{
		GameObject go = new GameObject( name );
		go.transform.parent = parent;
		go.SetActive( !name.EndsWith( "Box" ) );
		if( type == typeof( GameObject ) ) return go;
		if( type == typeof( Transform ) ) return go.transform;
		Component part = go.AddComponent( type );
		if( part is UILabel ) labels.Add( (UILabel)part );
		return part;
	}
}

public static class Program
{
	static Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();

	/// <summary>
	/// Each input line is "&lt;object&gt; &lt;method&gt; [argument]", a tap sent to that object as NGUI
	/// buttons send it, or "key &lt;name&gt;", a key held down for the next frame.
	/// </summary>
	public static void Main()
	{
		Lobby.Build();
		// What the game does at launch.
		TapjoyIntegration.Init();
		TapjoyIntegration.SetBGMObject( GameObject.Find( "BGM" ) );
		TapjoyUnity.Tapjoy.Connect();
		TapjoyIntegration.ShowPlacementAppLaunch();
		Play();
		// The coin flies once the counter has placed its destination.
		Lobby.coin.SetActive( true );
		string line;
		while( !Application.quitRequested && ( line = Console.ReadLine() ) != null )
		{
			string[] words = line.Trim().Split( ' ', 3 );
			if( words.Length < 2 ) continue;
			GameObject go = GameObject.Find( words[ 0 ] );
			if( words[ 0 ] == "key" ) Host.PressKey( words[ 1 ] );
			else if( go == null ) Console.WriteLine( "no active object " + words[ 0 ] );
			else go.SendMessage( words[ 1 ], words.Length > 2 ? words[ 2 ] : null, SendMessageOptions.RequireReceiver );
			Play();
		}
	}

	static void Play()
	{
		Host.Frame();
		foreach( UILabel label in Lobby.labels )
		{
			string old;
			shown.TryGetValue( label, out old );
			if( ( old ?? "" ) == label.text ) continue;
			shown[ label ] = label.text;
			Console.WriteLine( label.gameObject.name + ": " + label.text );
		}
	}
}
