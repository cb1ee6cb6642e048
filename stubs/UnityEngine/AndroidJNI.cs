// Stand-in for the engine's AndroidJNI: a Java VM over C# classes. A class "a/b/C" is the C# class a.b.C of
// the class path; classes, fields, methods, objects and strings are handles in a table, zero for none.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public struct jvalue
	{
		public bool z;
		public byte b;
		public char c;
		public short s;
		public int i;
		public long j;
		public float f;
		public double d;
		public IntPtr l;
	}

	public static class AndroidJNI
	{
		/// <summary>The assemblies whose classes FindClass finds: the Android side's.</summary>
		public static readonly List<Assembly> sClassPath = new List<Assembly> { typeof(AndroidJNI).Assembly };

		private static readonly Dictionary<Type, string> sSignatures = new Dictionary<Type, string>
		{
			{ typeof(void), "V" }, { typeof(bool), "Z" }, { typeof(byte), "B" }, { typeof(char), "C" }, { typeof(short), "S" },
			{ typeof(int), "I" }, { typeof(long), "J" }, { typeof(float), "F" }, { typeof(double), "D" }, { typeof(string), "Ljava/lang/String;" },
		};

		private static readonly Dictionary<Type, Func<jvalue, object>> sValues = new Dictionary<Type, Func<jvalue, object>>
		{
			{ typeof(bool), v => v.z }, { typeof(byte), v => v.b }, { typeof(char), v => v.c }, { typeof(short), v => v.s },
			{ typeof(int), v => v.i }, { typeof(long), v => v.j }, { typeof(float), v => v.f }, { typeof(double), v => v.d },
		};

		private static readonly Dictionary<IntPtr, object> sHandles = new Dictionary<IntPtr, object>();
		private static long sLastHandle = 0;

		public static IntPtr FindClass( string iName )
		{
			return Handle( sClassPath.Select( a => a.GetType( iName.Replace( '/', '.' ) ) ).FirstOrDefault( t => t != null ) );
		}

		public static IntPtr GetStaticFieldID( IntPtr iClass, string iName, string iSignature )
		{
			FieldInfo aField = ((Type)Get( iClass )).GetField( iName, BindingFlags.Public | BindingFlags.Static );
			return Handle( aField != null && Signature( aField.FieldType ) == iSignature ? aField : null );
		}

		public static IntPtr GetStaticObjectField( IntPtr iClass, IntPtr iFieldID )
		{
			return Handle( ((FieldInfo)Get( iFieldID )).GetValue( null ) );
		}

		public static IntPtr NewGlobalRef( IntPtr iObject ) { return Handle( Get( iObject ) ); }

		public static void DeleteGlobalRef( IntPtr iObject ) { sHandles.Remove( iObject ); }

		/// <summary>
		/// Unity's NewStringUTF creates a Java string object; here the handle just holds the C#
		/// string itself.
		/// </summary>
		public static IntPtr NewStringUTF( string iString ) { return Handle( iString ); }

		/// <summary>
		/// Unity attaches the calling thread to the Java VM; this one attaches nothing and always
		/// returns 0.
		/// </summary>
		public static int AttachCurrentThread() { return 0; }

		/// <summary>The public method of that name whose JNI signature, made from its C# types, is iSignature.</summary>
		public static IntPtr GetMethodID( IntPtr iClass, string iName, string iSignature )
		{
			return Handle( ((Type)Get( iClass )).GetMethods( BindingFlags.Public | BindingFlags.Instance )
				.FirstOrDefault( m => m.Name == iName && Signature( m ) == iSignature ) );
		}

		public static void CallVoidMethod( IntPtr iObject, IntPtr iMethodID, jvalue[] iArgs ) { Call( iObject, iMethodID, iArgs ); }

		public static string CallStringMethod( IntPtr iObject, IntPtr iMethodID, jvalue[] iArgs ) { return (string)Call( iObject, iMethodID, iArgs ); }

		public static bool CallBooleanMethod( IntPtr iObject, IntPtr iMethodID, jvalue[] iArgs ) { return (bool)Call( iObject, iMethodID, iArgs ); }

		public static int CallIntMethod( IntPtr iObject, IntPtr iMethodID, jvalue[] iArgs ) { return (int)Call( iObject, iMethodID, iArgs ); }

		/// <summary>Invokes the method with each parameter taken from the jvalue field of its type.</summary>
		private static object Call( IntPtr iObject, IntPtr iMethodID, jvalue[] iArgs )
		{
			MethodInfo aMethod = (MethodInfo)Get( iMethodID );
			object[] aArgs = aMethod.GetParameters()
				.Select( ( p, i ) => sValues.TryGetValue( p.ParameterType, out Func<jvalue, object> aValue ) ? aValue( iArgs[i] ) : Get( iArgs[i].l ) )
				.ToArray();
			try
			{
				return aMethod.Invoke( Get( iObject ), aArgs );
			}
			catch( TargetInvocationException aException )
			{
				ExceptionDispatchInfo.Capture( aException.InnerException ).Throw();
				throw;
			}
		}

		private static string Signature( MethodInfo iMethod )
		{
			return "(" + string.Concat( iMethod.GetParameters().Select( p => Signature( p.ParameterType ) ) ) + ")" + Signature( iMethod.ReturnType );
		}

		private static string Signature( Type iType )
		{
			if( sSignatures.TryGetValue( iType, out string aSignature ) ){ return aSignature; }
			return iType.IsArray ? "[" + Signature( iType.GetElementType() ) : "L" + iType.FullName.Replace( '.', '/' ) + ";";
		}

		private static IntPtr Handle( object iObject )
		{
			if( iObject == null ){ return IntPtr.Zero; }
			IntPtr aHandle = new IntPtr( ++sLastHandle );
			sHandles[aHandle] = iObject;
			return aHandle;
		}

		private static object Get( IntPtr iHandle )
		{
			sHandles.TryGetValue( iHandle, out object aObject );
			return aObject;
		}
	}
}
