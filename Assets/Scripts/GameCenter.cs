/*
 * Signs the player in to Google Play Games Services and links that identity to the game's server.
 * Sign-in leads into CallServer, which gets a server auth code and posts it for verification.
 * Update then waits for the sign-in and verification flags before reading the player ID and asking
 * the server how it relates to this device. The server's answer either keeps the local data,
 * offers to replace it with another profile's data, or signs the player out. The static flags
 * carry that state between the coroutines and are cleared by Reset.
 */
using UnityEngine;
using System.Collections;
using Prime31;
using System.Collections.Generic;

public class GameCenter : MonoBehaviour {
	public static string downloadFrom= string.Empty;
	public static string playerId = string.Empty;
	public static string bundleId = "com.evnoren.arrowforce";
	private static bool isAuthenticating;
	public static bool isCheckedFromServer;
	public static bool isServerSignatureVerificationDone;
	public static bool isPlayerSynced;
	public static bool downloadable;
	public static bool uploadable;
	/// <summary>
	/// The last status code returned by GameCenterCheck; OnDestroy sets it back to knone.
	/// </summary>
	public static gameCenterStatus GCStatus = gameCenterStatus.knone;
    public static string androidAuthToken = string.Empty;
	public static GameCenter instance;

	void OnDestroy()
	{
		Reset ();
		downloadFrom = string.Empty;
		playerId = string.Empty;
		GCStatus = gameCenterStatus.knone;
		instance = null;
        androidAuthToken = string.Empty;
		
	}


	void Start()
	{
		instance = this;
		AuthenticateUser ();
	}

	/// <summary>
	/// When true, CallServer skips waiting for sign-in; AuthenticateUserInGame sets it, and
	/// AuthenticateUser clears it.
	/// </summary>
	private static  bool _explicitSignIn; 
    /// <summary>
    /// Marks the player as authenticated and starts the server call before the Play Games
    /// authentication is requested, so with _explicitSignIn set CallServer does not wait for
    /// sign-in to finish. This needs a live instance, because the coroutine runs on the GameCenter
    /// component.
    /// </summary>
    public static void AuthenticateUserInGame(bool isSilent = false)
	{
		GlobalScript.isPlayerAuthenticated = true;
			Debug.Log (">>> verification android Forcefully 1 <<<");
		
			isCheckedFromServer = false;
			PlayGameServices.enableDebugLog (true);
			PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com",false,false,true);
			
			_explicitSignIn = true;
		
			instance.GetComponent<GameCenter>().serverCall();
			if(isSilent) {
                PlayGameServices.attemptSilentAuthentication();
			} else {
                PlayGameServices.authenticate();
			}
			isAuthenticating = true;
	}

	public void serverCall()
	{
		StartCoroutine(CallServer());
		
	}
	//__________ANdroid_____GooglePlayGame_______________________________
    IEnumerator CallServer()
	{
		// If the sign-in was not explicit, this polls once per frame until Play Games reports a
		// signed-in player.
		Debug.Log (">>> verification android 4 <<<");
			if (!_explicitSignIn)
			{
				while (!PlayGameServices.isSignedIn ()) 
				{
					
					yield return null;
				}
			}

		Debug.Log (">>> BYPASSING verification android , signed in, 5 <<<" + PlayGameServices.isSignedIn ());
        androidAuthToken = PlayGameServices.getGamesServerAuthCode("audience:server:client_id:YOUR_SERVER_CLIENT_ID.apps.googleusercontent.com");
        Debug.Log(">>> androidAuthToken received: " + !string.IsNullOrEmpty(androidAuthToken));

        // An empty or null auth code is retried once after 3 seconds.
        if (androidAuthToken == null || androidAuthToken.Length == 0)
        {
            yield return new WaitForSeconds(3.0f);
            Debug.Log(">>> rechecking for androidAuthToken << ");
            androidAuthToken = PlayGameServices.getGamesServerAuthCode("audience:server:client_id:YOUR_SERVER_CLIENT_ID.apps.googleusercontent.com");
        }

        Debug.Log(">>> FINALLY androidAuthToken received: " + !string.IsNullOrEmpty(androidAuthToken));

        // If the code is still missing, a fixed marker string is sent so the verification request
        // goes out anyway.
        if (androidAuthToken == null || androidAuthToken.Length == 0)
        {
            androidAuthToken = "tokenNotGeneratedSuccessfully";
        }
            
            

        WWWForm form = new WWWForm();
        form.AddField("authToken",androidAuthToken);
        form.AddField(SDF.isAndroid, 1);
        StartCoroutine(IdVerification(form));
        // The flag is set as soon as the request is started, not when it answers, so Update can go
        // ahead on sign-in alone. A "no" reply later clears it again through Reset.
        isServerSignatureVerificationDone = true;
	}


    public void AuthenticateUser()
	{
		// The method returns early once the player is marked authenticated, so only the first call
		// in a session starts the silent sign-in.
		if (GlobalScript.isPlayerAuthenticated) {
			return;
		}
		Debug.Log (">>> verification android 3 <<<");
						PlayGameServices.enableDebugLog (true);
						PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com",false,false,true);



		// A silent attempt may not complete at once, so CallServer is set to wait for sign-in
		// before it asks for an auth code.
		_explicitSignIn = false;
		StartCoroutine (CallServer ());

						PlayGameServices.attemptSilentAuthentication();
		GlobalScript.isPlayerAuthenticated = true;

					
			
			isAuthenticating = true;
	}


    /// <summary>
    /// Clears the authentication and sync flags but not playerId or GCStatus; OnDestroy clears
    /// those separately.
    /// </summary>
    public static void Reset()
	{
		GlobalScript.isPlayerAuthenticated = false;
		isServerSignatureVerificationDone = false;
		downloadable = false;
		uploadable = false;
		isPlayerSynced = false;
		isCheckedFromServer = false;
	}


	IEnumerator IdVerification(WWWForm form)
	{
		WWW verifyData = new WWW (ServerUrls.url_gameCenterVerifySignature, form);
		yield return verifyData;
		Debug.Log (">> GC IdVerification: "+verifyData.text);
		// Only the exact replies "yes" and "no" change state; any other text or a network error
		// leaves the flags as they are.
		if (!string.IsNullOrEmpty (verifyData.error)) {
			errorVerifySign(verifyData);
		} else if (verifyData.text.Equals("yes")) {
			
			isServerSignatureVerificationDone = true;
			Debug.Log ("Server Verification Successful");
		}else if (verifyData.text.Equals("no")) {
				
			// A "no" reply signs out of Play Games and runs Reset, so the player counts as
			// unauthenticated again.
			PlayGameServices.signOut();

			
			
			
			Reset ();
			Debug.Log ("Server Verification Failed");

		}

		verifyData.Dispose ();
		verifyData = null;



	}
	
	void errorVerifySign(WWW verifyData) {

		Debug.Log ("Id verify signature no received"+verifyData.error);

	}

	// Update is called once per frame
	void Update () 
	{
		// This runs once per sign-in, because isAuthenticating is cleared before the server check
		// starts.
		if(isAuthenticating && PlayGameServices.isSignedIn() && isServerSignatureVerificationDone)
		{
			isAuthenticating = false;
			GPGPlayerInfo localPlayer = PlayGameServices.getLocalPlayerInfo();
			playerId = localPlayer.playerId;

			CheckWithServer(playerId);
		}
	}

	void CheckWithServer(string playerId)
	{
		WWWForm form = new WWWForm ();
		// The server pairs this device's stored "UID" with the Play Games player ID.
		form.AddField (SDF.deviceId,AppPrefsNew.GetString("UID"));
		form.AddField (SDF.gameServicePlayerId, playerId);
		
		StartCoroutine(GameCenterCheck(form));
	}

   

	public IEnumerator GameCenterCheck(WWWForm form )
	{
		WWW verifyData= new WWW(ServerUrls.url_GameCenterRequest,form);
		yield return verifyData;

		if (!string.IsNullOrEmpty (verifyData.error)) {
			errorCallBack(verifyData);
		}
		else 
		{
			isCheckedFromServer = true;
			string dataString = verifyData.text;
			print("game center data is "+dataString);
			var dict = verifyData.text.DictionaryFromJson();
			
			// The reply must be a JSON object whose "data" entry is a list. Its first element is
			// parsed as an int and cast to gameCenterStatus, so a non-numeric value throws in
			// int.Parse.
			var check = (List<object>)dict["data"];
			string cs = check[0].ToString();
			gameCenterStatus status= (gameCenterStatus)int.Parse(cs);
			GCStatus = status;
			switch(status)
			{
			
			case gameCenterStatus.kGCSame:
				
				downloadFrom = string.Empty;
				downloadable = false;
				uploadable = false;
				isPlayerSynced = true;
				Debug.Log (">>> Welcome back .... <<<");
				
				break;
			
			case gameCenterStatus.kGCDifferent:

				Debug.Log (">>> Already Exists.... <<<");  
				// For a different profile, the second list element is stored in downloadFrom and
				// marks the data as downloadable.
				string extra = check[1].ToString();
			 
				downloadable = true;
				uploadable = false;

				downloadFrom = extra;
				isPlayerSynced = false;

				// The prompt waits while a notification, daily bonus, weapon unlock or offers
				// popup exists, then waits one more frame before checking for a notification
				// again.
				while (NotificationScreenScript.instance || DailyBonusScript.instance || WeaponUnlockScript.instance || OffersPopUp.instance)
				{
					Debug.Log("...GC is in queue...");
					yield return null;
				}

				yield return null;
				if (!NotificationScreenScript.instance)
				{
					GameObject noti = Instantiate (Resources.Load ("Notification")) as GameObject;
					Debug.Log (">>> Notification is HERE .... <<<");
					noti.GetComponent<NotificationScreenScript> ().notificationType = NotificationScreenTypes.Gamecenter;
					// Only confirming the popup sets _downloadOtherGCData and starts the download.
					// The popup is kept across scene loads so it can outlive the current scene.
					noti.GetComponent<NotificationScreenScript> ().confirmPopup ("PROFILE ALERT",  "Your Game Center Account has been changed. Do you want to load changed profile's data?", () => 
					{
						GlobalScript._downloadOtherGCData = true;
						StartCoroutine(loadDifferentDataFromServer());
					});
					DontDestroyOnLoad (noti);
				}
				break;


			case gameCenterStatus.kGCNew:

				Debug.Log (">>> A new ID .... <<<");

				uploadable = false;
				downloadable = false;
				isPlayerSynced = false;

				// A new ID means the account is not linked, so the player is signed out and the
				// flags are reset.
				PlayGameServices.signOut();
				Reset ();
				break;
			}
		}

		verifyData.Dispose ();
		verifyData = null;


	}

	/// <summary>
	/// On a network error, the same check is sent again with the stored playerId.
	/// </summary>
	void errorCallBack(WWW data) {
		CheckWithServer (playerId);
	}

	/// <summary>
	/// Replaces the local profile with the server's data for this Play Games player, then restarts
	/// the game. Saved data is wiped only when the first request succeeds.
	/// </summary>
	IEnumerator loadDifferentDataFromServer()
	{
		LoaderIndicator.ShowLoader(0);
		
		string _deviceID = AppPrefsNew.GetString("UID");

		// The device ID and player name are read before DeleteAll, so they can be written back
		// afterwards.
		string _oldName = AppPrefsNew.GetString("N", string.Empty);
		
		WWWForm deviceidform = new WWWForm();
		deviceidform.AddField(SDF.deviceId, AppPrefsNew.GetString("UID"));
		deviceidform.AddField(SDF.gameServicePlayerId, playerId);
		deviceidform.AddField(SDF.gcCaseType, "download");
		deviceidform.AddField(SDF.isAndroid, 1);
		WWW serverdataLR = new WWW(ServerUrls.url_GetGameCenterCase, deviceidform);
		yield return serverdataLR;
		
		// The second request reuses the same form. Only the first request's error aborts the swap;
		// a failed or non-numeric second reply simply gives diffSDD = 0.
		WWW serverdataLRT = new WWW(ServerUrls.url_TimeSinceUpdate, deviceidform);
		yield return serverdataLRT;
		
		if (!string.IsNullOrEmpty(serverdataLR.error))
		{
			serverdataLR.Dispose();
			serverdataLRT.Dispose();
			LoaderIndicator.HideLoader();
			yield break;
		}
		
		// Every saved preference is erased, and then the device ID, a fixed set of tutorial and
		// start keys, and the old name are written back and flushed before the restart.
		AppPrefsNew.DeleteAll();
		AppPrefsNew.SetString("UID", _deviceID);
		AppPrefsNew.SetInt("TutStep", 5);
		AppPrefsNew.SetBool("IsStartingTut", false);
		AppPrefsNew.SetInt("SSCount", 3);
		AppPrefsNew.SetInt("StartAnim", 1);
		AppPrefsNew.SetInt("MenuTutorial", 1);
		AppPrefsNew.SetString("N", _oldName);
		AppPrefsNew.Flush();
		
		int diffSDD = 0;
		if (!int.TryParse(serverdataLRT.text, out diffSDD))
		{
			diffSDD = 0;
		}
		
		Debug.Log("gcrrt: " + serverdataLRT.text + " \n diff: " + diffSDD);
		
		AppPrefsNew.SetInt("diffSDD", diffSDD);
		
		serverdataLR.Dispose();
		serverdataLR = null;
		
		serverdataLRT.Dispose();
		serverdataLRT = null;

		if (AppPrefsNew.GetInt(GlobalScript.playerId + "PT", 0) > 2)
		{
			LoaderIndicator.HideLoader();
			GlobalScript.instance.RestartGame();
		}
		else
		{
			LoaderIndicator.HideLoader();
			GlobalScript.instance.RestartGame();
		}
		
	}
	
}
