// Stand-in for MiniJSON, handing on to System.Text.Json: objects become Dictionary<string, object>, arrays
// List<object>, whole numbers long and other numbers double; invalid text gives null.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static object Deserialize( string iJson )
		{
			try
			{
				using( JsonDocument aDocument = JsonDocument.Parse( iJson ) ){ return Value( aDocument.RootElement ); }
			}
			catch( JsonException )
			{
				return null;
			}
		}

		public static string Serialize( object iObject )
		{
			return JsonSerializer.Serialize( iObject );
		}

		private static object Value( JsonElement iElement )
		{
			switch( iElement.ValueKind )
			{
				case JsonValueKind.Object: return iElement.EnumerateObject().ToDictionary( p => p.Name, p => Value( p.Value ) );
				case JsonValueKind.Array: return iElement.EnumerateArray().Select( Value ).ToList();
				case JsonValueKind.String: return iElement.GetString();
				case JsonValueKind.Number: return iElement.TryGetInt64( out long aLong ) ? aLong : (object)iElement.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
				default: return null;
			}
		}
	}
}
