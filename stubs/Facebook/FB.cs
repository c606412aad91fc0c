// Stand-in for the Facebook SDK for Unity (FB, FBResult, FacebookDelegate, Facebook.HttpMethod).
// No network: Login signs the user in at once; while logged in, a feed post or an API call is
// printed and answered with JSON holding the new post's id; while logged out the answer is an
// error and nothing is posted.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST, DELETE }
}

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public readonly string Text;
	public FBResult(string text) { Text = text; }
}

public static class FB
{
	static int posts;
	public static bool IsLoggedIn { get; private set; }

	public static void Login(string scope)
	{
		IsLoggedIn = true;
		Console.WriteLine("facebook: logged in (" + scope + ")");
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Console.WriteLine("facebook: logged out");
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "",
		string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "",
		string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null,
		FacebookDelegate callback = null)
	{
		Answer(callback, "feed post \"" + linkName + "\" " + link);
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		string what = method + " " + query;
		foreach (var field in formData.fields)
			what += ", " + field.Key + ": \"" + field.Value.Replace("\n", "\\n") + "\"";
		foreach (var data in formData.data)
			what += ", " + data.Key + ": " + data.Value.Length + " bytes";
		Answer(callback, what);
	}

	static void Answer(FacebookDelegate callback, string what)
	{
		string text;
		if (!IsLoggedIn)
		{
			Console.WriteLine("facebook: not logged in, nothing posted");
			text = "{\"error\":{\"message\":\"not logged in\"}}";
		}
		else
		{
			posts++;
			Console.WriteLine("facebook: " + what);
			text = "{\"id\":\"post_" + posts + "\"}";
		}
		if (callback != null)
			callback(new FBResult(text));
	}
}
