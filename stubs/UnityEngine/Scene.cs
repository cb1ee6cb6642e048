// Stand-in for the Unity engine's objects (UnityEngine): a scene of GameObjects in memory, which a host
// program fills and runs frame by frame through Scene. It renders nothing.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Runs OnDestroy on the object's components and takes it and its children out of the scene.</summary>
		public static void Destroy( Object iObject )
		{
			GameObject aObject = (GameObject)iObject;
			if( !Scene.sObjects.Remove( aObject ) ){ return; }
			foreach( Component aComponent in aObject.components.ToArray() ){ Scene.Send( aComponent, "OnDestroy" ); }
			foreach( GameObject aChild in Scene.sObjects.FindAll( o => o.parent == aObject ) ){ Destroy( aChild ); }
		}

		/// <summary>Keeps the object when Scene.Load starts a new scene.</summary>
		public static void DontDestroyOnLoad( Object iObject )
		{
			((GameObject)iObject).persistent = true;
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}
	}

	public class GameObject : Object
	{
		/// <summary>The parent in the hierarchy (the engine's transform.parent).</summary>
		public GameObject parent;
		public bool active = true;
		public bool persistent;
		public readonly List<Component> components = new List<Component>();

		public GameObject( string iName )
		{
			name = iName;
			Scene.sObjects.Add( this );
		}

		public string path
		{
			get { return parent == null ? name : parent.path + "/" + name; }
		}

		/// <summary>An active object with this name, or whose hierarchy path ends with this slash path.</summary>
		public static GameObject Find( string iName )
		{
			return Scene.sObjects.Find( o => o.active && ("/" + o.path).EndsWith( "/" + iName ) );
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T aComponent = new T();
			aComponent.gameObject = this;
			components.Add( aComponent );
			Scene.Send( aComponent, "Awake" );
			return aComponent;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent( string iType )
		{
			return components.Find( c => c.GetType().Name == iType );
		}

		public void SetActiveRecursively( bool iState )
		{
			active = iState;
			foreach( GameObject aChild in Scene.sObjects.FindAll( o => o.parent == this ) ){ aChild.SetActiveRecursively( iState ); }
		}

		/// <summary>Calls the method of that name on each of the object's components that has it.</summary>
		public void SendMessage( string iMethod, params object[] iValue )
		{
			foreach( Component aComponent in components.ToArray() ){ Scene.Send( aComponent, iMethod, iValue ); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class BoxCollider : Behaviour
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();

		public void SetTexture( string iProperty, Texture iTexture ) { mTextures[iProperty] = iTexture; }

		public Texture GetTexture( string iProperty )
		{
			mTextures.TryGetValue( iProperty, out Texture aTexture );
			return aTexture;
		}
	}

	public class Renderer : Component
	{
		private Material mMaterial;

		/// <summary>The renderer's own material.</summary>
		public Material material
		{
			get { return mMaterial ??= new Material { name = gameObject.name }; }
		}
	}

	/// <summary>
	/// The host's side of the stand-in: builds the scene's objects and runs its frames.
	/// </summary>
	public static class Scene
	{
		public static readonly List<GameObject> sObjects = new List<GameObject>();
		private static readonly HashSet<Component> sStarted = new HashSet<Component>();

		/// <summary>The object at this slash path from the scene's root, made with any missing parents.</summary>
		public static GameObject Add( string iPath )
		{
			GameObject aObject = null;
			foreach( string aName in iPath.Split( '/' ) )
			{
				GameObject aParent = aObject;
				aObject = sObjects.Find( o => o.parent == aParent && o.name == aName ) ?? new GameObject( aName ) { parent = aParent };
			}
			return aObject;
		}

		/// <summary>One frame: Start once for each component not yet started, then Update for each component of an active object.</summary>
		public static void Frame()
		{
			foreach( Component aComponent in sObjects.SelectMany( o => o.components ).ToArray() )
			{
				if( sStarted.Add( aComponent ) ){ Send( aComponent, "Start" ); }
			}
			foreach( Component aComponent in sObjects.Where( o => o.active ).SelectMany( o => o.components ).ToArray() )
			{
				Send( aComponent, "Update" );
			}
		}

		/// <summary>Starts a new scene: destroys every object but those kept by DontDestroyOnLoad.</summary>
		public static void Load()
		{
			foreach( GameObject aObject in sObjects.FindAll( o => !o.persistent ) ){ Object.Destroy( aObject ); }
		}

		/// <summary>Destroys every object, so that the next scene starts empty.</summary>
		public static void Clear()
		{
			foreach( GameObject aObject in sObjects.ToArray() ){ Object.Destroy( aObject ); }
			sStarted.Clear();
		}

		internal static void Send( Component iComponent, string iMethod, params object[] iArgs )
		{
			MethodInfo aMethod = iComponent.GetType().GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic )
				.FirstOrDefault( m => m.Name == iMethod && m.GetParameters().Length == iArgs.Length );
			try
			{
				aMethod?.Invoke( iComponent, iArgs );
			}
			catch( TargetInvocationException aException )
			{
				ExceptionDispatchInfo.Capture( aException.InnerException ).Throw();
			}
		}
	}
}
