using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The decode helpers return null when the decoded value is not the requested collection type,
/// because an as cast yields null instead of throwing.
/// </summary>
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
		return MiniJSON.jsonDecode( json ) as Dictionary<string,object>;
	}
	
}
