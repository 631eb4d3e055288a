/*
 * Extension methods that encode a Hashtable or string dictionary to JSON text through MiniJSON,
 * and decode JSON text to a Hashtable, ArrayList or generic Dictionary. The dictionary route
 * decodes first, then recursively rebuilds nested Hashtables and ArrayLists as
 * Dictionary<string,object> and List<object>. The "as" casts return null when the decoded root is
 * another type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class MiniJsonExtensions
{
	public static string toJson( this Hashtable obj )
	{
		return MiniJSON.jsonEncode( obj );
	}
	
	
	public static string toJson( this Dictionary<string,string> obj )
	{
		return MiniJSON.jsonEncode(obj);
	}
	
	
	public static ArrayList arrayListFromJson( this string json )
	{
		return MiniJSON.jsonDecode( json ) as ArrayList;
	}
	
	
	public static Hashtable hashtableFromJson( this string json )
	{
		return MiniJSON.jsonDecode( json ) as Hashtable;
	}
	
	
	public static Dictionary<string,object> DictionaryFromJson( this string json )
	{
		return generic( MiniJSON.jsonDecode( json ) ) as Dictionary<string,object>;
	}
	
	
	// MiniJSON decodes objects as Hashtable and arrays as ArrayList; the generic forms hold the same.
	static object generic( object value )
	{
		if( value is Hashtable table )
		{
			var dictionary = new Dictionary<string,object>();
			foreach( DictionaryEntry entry in table )
				dictionary[entry.Key.ToString()] = generic( entry.Value );
			return dictionary;
		}
		if( value is ArrayList array )
		{
			var list = new List<object>();
			foreach( object item in array )
				list.Add( generic( item ) );
			return list;
		}
		return value;
	}
	
}
