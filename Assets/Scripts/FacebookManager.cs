using System;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

/// <summary>
/// The game's wrapper over the Facebook SDK: sign-in (which reads the player's friends who play), app events, shares and the score post.
/// </summary>
public class FacebookManager : MonoBehaviour
{
	static FacebookManager manager;
	public bool postScore;

	public static FacebookManager instance
	{
		get
		{
			if (!manager)
			{
				GameObject go = new GameObject("FacebookManager");
				DontDestroyOnLoad(go);
				manager = go.AddComponent<FacebookManager>();
			}
			return manager;
		}
	}

	void Awake()
	{
		if (!FB.IsInitialized) FB.Init();
	}

	public void LogEvent(string eventName, float? valueToSum = null, Dictionary<string, object> parameters = null)
	{
		FB.LogAppEvent(eventName, valueToSum, parameters);
	}

	public bool isSessionValid()
	{
		return FB.IsLoggedIn;
	}

	/// <summary>Signs in with the permission to publish, then keeps the player's own id and name and reads his friends.</summary>
	public void CallFBLoginForPublish(Action onLoginComplete)
	{
		FB.LogInWithPublishPermissions(new List<string> { "publish_actions" }, delegate
		{
			if (FB.IsLoggedIn)
			{
				FacebookClientData.getInstance().myFacebookID = AccessToken.CurrentAccessToken.UserId;
				FacebookClientData.getInstance().myFacebookName = AccessToken.CurrentAccessToken.UserName;
				FB.API("/me/friends?fields=id,name,scores", HttpMethod.GET, readFriends);
			}
			if (onLoginComplete != null) onLoginComplete();
		});
	}

	/// <summary>Posts the player's score when a post was asked for.</summary>
	public void SetScore(int score)
	{
		if (!postScore || !FB.IsLoggedIn) return;
		postScore = false;
		FB.PostScore(score);
	}

	public void shareToFB(FacebookRequestContent content, Action<bool> onShared)
	{
		FB.ShareLink(content.title, content.message);
		if (onShared != null) onShared(true);
	}

	/// <summary>The signed-in player's friends who play, with their scores.</summary>
	public List<FacebookMyFriend> fb_friends = new List<FacebookMyFriend>();

	void readFriends(IGraphResult result)
	{
		fb_friends.Clear();
		if (!string.IsNullOrEmpty(result.Error)) return;
		foreach (Dictionary<string, object> friend in (List<object>)result.ResultDictionary["data"])
		{
			Dictionary<string, object> scores = (Dictionary<string, object>)friend["scores"];
			Dictionary<string, object> score = (Dictionary<string, object>)((List<object>)scores["data"])[0];
			fb_friends.Add(new FacebookMyFriend { id = friend["id"].ToString(), name = friend["name"].ToString(), scores = score["score"].ToString() });
		}
	}
}
