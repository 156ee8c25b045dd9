// Stand-in for the Unity engine, which cannot run here: a plain scene of GameObjects and components with
// the members the game's scripts call, and Host, which plays frames as Unity's player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>
		/// Only this bool test treats a destroyed object as gone; == null still compares references
		/// here, while Unity's == also reports a destroyed object as null.
		/// </summary>
		public static implicit operator bool( Object o ) { return (object)o != null && !o.destroyed; }

		public static Object FindObjectOfType( Type type ) { return FindObjectsOfType( type ).FirstOrDefault(); }

		/// <summary>
		/// Components of active objects, newest first, in an array of the type asked for.
		/// </summary>
		public static Object[] FindObjectsOfType( Type type )
		{
			Component[] found = Enumerable.Reverse( Host.scene ).Where( go => go.activeInHierarchy )
				.SelectMany( go => go.components ).Where( type.IsInstanceOfType ).ToArray();
			Object[] result = (Object[])Array.CreateInstance( type, found.Length );
			Array.Copy( found, result, found.Length );
			return result;
		}
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf { get; private set; }
		internal List<Component> components = new List<Component>();

		public GameObject( string name )
		{
			this.name = name;
			activeSelf = true;
			components.Add( new Transform { gameObject = this } );
			Host.scene.Add( this );
		}

		public Transform transform { get { return (Transform)components[ 0 ]; } }
		public bool activeInHierarchy { get { return activeSelf && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }

		public static GameObject Find( string name ) { return Host.scene.Find( go => go.name == name && go.activeInHierarchy ); }

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component { return (T)AddComponent( typeof( T ) ); }

		public Component AddComponent( Type type )
		{
			Component c = (Component)Activator.CreateInstance( type );
			c.gameObject = this;
			components.Add( c );
			if( activeInHierarchy ) c.Enable();
			return c;
		}

		public void SetActive( bool value )
		{
			if( activeSelf == value ) return;
			activeSelf = value;
			// Nothing runs when an object goes inactive: no OnDisable is sent, unlike Unity, which
			// calls it on each enabled script.
			if( activeInHierarchy ) Enable();
		}

		void Enable()
		{
			foreach( Component c in components.ToArray() ) c.Enable();
			foreach( Transform child in transform.children.ToArray() )
				if( child.gameObject.activeSelf ) child.gameObject.Enable();
		}

		/// <summary>
		/// Calls the named method, private too, on each component that has it, with the value when given.
		/// </summary>
		public void SendMessage( string methodName, object value, SendMessageOptions options )
		{
			bool received = false;
			foreach( Component c in components.ToArray() ) received |= c.Call( methodName, value );
			if( !received && options == SendMessageOptions.RequireReceiver ) Debug.Log( "SendMessage " + methodName + " has no receiver!" );
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public void SendMessage( string methodName, SendMessageOptions options ) { gameObject.SendMessage( methodName, null, options ); }

		internal virtual void Enable() { }

		internal bool Call( string methodName, object value )
		{
			object[] args = value == null ? new object[ 0 ] : new[] { value };
			MethodInfo m = GetType().GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )
				.FirstOrDefault( x => x.Name == methodName && x.GetParameters().Length == args.Length );
			if( m == null ) return false;
			// As in Unity, an exception in a script is logged and the frame goes on.
			try { m.Invoke( this, args ); }
			catch( TargetInvocationException e ) { Console.Error.WriteLine( e.InnerException ); }
			return true;
		}
	}

	public class MonoBehaviour : Component
	{
		bool awake;
		internal bool started;

		internal override void Enable()
		{
			if( !awake )
			{
				awake = true;
				Call( "Awake", null );
			}
			Call( "OnEnable", null );
		}

		public void StartCoroutine( string methodName )
		{
			Host.Step( (IEnumerator)GetType().GetMethod( methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic ).Invoke( this, null ) );
		}
	}

	public class Transform : Component
	{
		Transform parentTf;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition, localEulerAngles;

		public Vector3 position
		{
			// Adds local positions up the parent chain and ignores rotation and scale, which
			// Unity's world position takes into account.
			get { return parentTf == null ? localPosition : parentTf.position + localPosition; }
			set { localPosition = parentTf == null ? value : value - parentTf.position; }
		}

		/// <summary>
		/// A new parent keeps the world position.
		/// </summary>
		public Transform parent
		{
			get { return parentTf; }
			set
			{
				Vector3 world = position;
				if( parentTf != null ) parentTf.children.Remove( this );
				parentTf = value;
				if( value != null ) value.children.Add( this );
				position = world;
			}
		}
	}

	public class Camera : Component
	{
		/// <summary>
		/// aspect is a fixed 1.5 here, where Unity derives it from the screen's width over height.
		/// </summary>
		public float orthographicSize = 5f, aspect = 1.5f;

		public static Camera main { get { return FindObjectsOfType( typeof( Camera ) ).Cast<Camera>().FirstOrDefault( c => c.gameObject.tag == "MainCamera" ); } }

		// Orthographic: the view is 2 * size high and 2 * size * aspect wide, centred on the camera.
		public Vector3 WorldToViewportPoint( Vector3 p )
		{
			Vector3 c = transform.position;
			return new Vector3( ( p.x - c.x ) / ( 2f * orthographicSize * aspect ) + 0.5f, ( p.y - c.y ) / ( 2f * orthographicSize ) + 0.5f, p.z - c.z );
		}

		public Vector3 ViewportToWorldPoint( Vector3 v )
		{
			Vector3 c = transform.position;
			return new Vector3( c.x + ( v.x - 0.5f ) * 2f * orthographicSize * aspect, c.y + ( v.y - 0.5f ) * 2f * orthographicSize, c.z + v.z );
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; Debug.Log( gameObject.name + " plays" ); }

		public void Pause() { isPlaying = false; Debug.Log( gameObject.name + " paused" ); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2( float x, float y ) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2( 0f, 0f ); } }
		public static Vector2 up { get { return new Vector2( 0f, 1f ); } }
		public static Vector2 operator *( Vector2 a, float d ) { return new Vector2( a.x * d, a.y * d ); }
		public static implicit operator Vector3( Vector2 v ) { return new Vector3( v.x, v.y, 0f ); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3( float x, float y, float z ) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3( 0f, 0f, 0f ); } }
		public static Vector3 operator +( Vector3 a, Vector3 b ) { return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z ); }
		public static Vector3 operator -( Vector3 a, Vector3 b ) { return new Vector3( a.x - b.x, a.y - b.y, a.z - b.z ); }
		public static Vector3 operator *( Vector3 a, float d ) { return new Vector3( a.x * d, a.y * d, a.z * d ); }

		/// <summary>
		/// A critically damped spring that reaches the target in about smoothTime seconds.
		/// </summary>
		public static Vector3 SmoothDamp( Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime )
		{
			float omega = 2f / smoothTime, x = omega * Time.deltaTime;
			float decay = 1f / ( 1f + x + 0.48f * x * x + 0.235f * x * x * x );
			Vector3 change = current - target;
			Vector3 temp = ( currentVelocity + change * omega ) * Time.deltaTime;
			currentVelocity = ( currentVelocity - temp * omega ) * decay;
			return target + ( change + temp ) * decay;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color( float r, float g, float b ) { this.r = r; this.g = g; this.b = b; a = 1f; }
		public static Color yellow { get { return new Color( 1f, 0.92f, 0.016f ); } }
		public static Color white { get { return new Color( 1f, 1f, 1f ); } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum SystemLanguage { English, Korean }
	public enum TextAnchor { UpperRight }

	[AttributeUsage( AttributeTargets.Field )]
	public class SerializeField : Attribute { }

	public class WaitForEndOfFrame { }

	public static class Time
	{
		/// <summary>
		/// A fixed step of 1/30 second every frame; in Unity it is the measured time since the last
		/// frame.
		/// </summary>
		public static float deltaTime = 1f / 30f;
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		/// <summary>
		/// From min up to max, max left out.
		/// </summary>
		public static int Range( int min, int max ) { return rng.Next( min, max ); }
	}

	public static class Input
	{
		public static bool GetKeyDown( string name ) { return Host.keysDown.Contains( name ); }
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( message ); }
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static bool quitRequested;
		public static string loadedLevelName;

		/// <summary>
		/// The device's language, here the machine's LANG.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return ( Environment.GetEnvironmentVariable( "LANG" ) ?? "" ).StartsWith( "ko" ) ? SystemLanguage.Korean : SystemLanguage.English; } }

		/// <summary>
		/// Only raises the flag that Program's input loop checks; Unity's player shuts down.
		/// </summary>
		public static void Quit() { quitRequested = true; Debug.Log( "Application.Quit" ); }

		/// <summary>
		/// Only records the name: the current scene stays, where Unity unloads it and loads the
		/// named level's objects.
		/// </summary>
		public static void LoadLevel( string name ) { loadedLevelName = name; Debug.Log( "Application.LoadLevel " + name ); }
	}

	/// <summary>
	/// The host's part, which Unity's player does: plays frames, presses keys and empties the scene.
	/// </summary>
	public static class Host
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static HashSet<string> keysDown = new HashSet<string>();
		static HashSet<string> keysNext = new HashSet<string>();
		static List<IEnumerator> nextFrame = new List<IEnumerator>(), endOfFrame = new List<IEnumerator>();

		internal static void Step( IEnumerator routine )
		{
			if( routine.MoveNext() ) ( routine.Current is WaitForEndOfFrame ? endOfFrame : nextFrame ).Add( routine );
		}

		/// <summary>
		/// One frame in Unity's order: Start before a script's first Update, Update, the coroutines that
		/// waited on null, then those that wait for the end of the frame.
		/// </summary>
		public static void Frame()
		{
			keysDown = keysNext;
			keysNext = new HashSet<string>();
			List<IEnumerator> due = nextFrame;
			nextFrame = new List<IEnumerator>();
			MonoBehaviour[] live = scene.Where( go => go.activeInHierarchy ).SelectMany( go => go.components ).OfType<MonoBehaviour>().ToArray();
			foreach( MonoBehaviour b in live )
			{
				if( b.started ) continue;
				b.started = true;
				b.Call( "Start", null );
			}
			foreach( MonoBehaviour b in live )
				if( b.gameObject.activeInHierarchy ) b.Call( "Update", null );
			due.ForEach( Step );
			due = endOfFrame;
			endOfFrame = new List<IEnumerator>();
			due.ForEach( Step );
		}

		/// <summary>
		/// The key counts as pressed down during the next frame.
		/// </summary>
		public static void PressKey( string name ) { keysNext.Add( name ); }

		public static void Clear()
		{
			foreach( GameObject go in scene )
			{
				go.destroyed = true;
				go.components.ForEach( c => c.destroyed = true );
			}
			scene.Clear();
			nextFrame.Clear();
			endOfFrame.Clear();
			keysNext.Clear();
			Application.platform = RuntimePlatform.Android;
			Application.quitRequested = false;
			Application.loadedLevelName = null;
		}
	}
}
