/*
 * Keeps one object alive across scenes and routes startup. Start destroys any earlier instance and
 * marks itself to survive scene loads. When offline it pauses the game behind a reconnect popup.
 * When online with loadScene set, it shows StartScene for the first three launches and Menu after;
 * otherwise newSceneloading picks a tutorial step or the store from saved progress. Scene changes
 * go through SceneLoader.setParameters.
 */
using UnityEngine;
using System.Collections;

public class fullAlive : MonoBehaviour {
    /// <summary>
    /// Last started copy; a newer copy destroys it in Start.
    /// </summary>
    private static fullAlive instance;
    public bool loadScene;
    public bool menuLoadedOnce;

    void Start()
    {
       
        if (instance != null)
        {
            // DestroyImmediate removes the older copy in this same frame, so only the new one
            // carries on.
            DestroyImmediate(instance.gameObject);
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        Debug.Log("Full Alive~~~~>>" + loadScene);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log(">>> OUT OF NETWORK 1<<< ");
            // Any notification other than the reconnect popup is removed. Destroy takes effect at
            // the end of the frame, so the next check still sees that notification and goes on to
            // show the popup; an existing reconnect popup is left alone and not duplicated.
            if (NotificationScreenScript.instance &&
                NotificationScreenScript.instance.notificationType != NotificationScreenTypes.RECCONECTING_POPUP)
            {
                Destroy(NotificationScreenScript.instance.gameObject);
            }
            if (!NotificationScreenScript.instance ||
                NotificationScreenScript.instance.notificationType != NotificationScreenTypes.RECCONECTING_POPUP)
            {
                // A time scale of 0 stops scaled time while the popup waits; its CONTINUE callback
                // restarts the game and removes the popup.
                Time.timeScale = 0;
                GameObject notif = Instantiate(Resources.Load("Notification")) as GameObject;
                Debug.Log("N....FA... ");
                notif.GetComponent<NotificationScreenScript>().notificationType =
                        NotificationScreenTypes.RECCONECTING_POPUP;
                notif.GetComponent<NotificationScreenScript>().infoPopup("SORRY",
                            "There is a problem in network. Press \"CONTINUE\" to login back or check your internet connection.",
                            delegate ()
                {
                    GlobalScript.instance.RestartGame();
                    Destroy(notif);
                });
            }
        }
        else
        {
            if (loadScene)
            {
                // SSCount starts at 1 and grows with each StartScene load, so StartScene is shown
                // while it is 1, 2 or 3 and Menu afterwards.
                if (AppPrefsNew.GetInt("SSCount", 1) <= 3)
                {
                    Debug.Log("Horse Scene~~~~>>");
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "StartScene", (int)SceneType.StartScene);
                        AppPrefsNew.SetInt("SSCount", AppPrefsNew.GetInt("SSCount", 1) + 1);
                        AppPrefsNew.Flush();
                        Debug.Log("Limit Count: " + AppPrefsNew.GetInt("SSCount"));
                    }
                }
                else
                {
                    Debug.Log("Menu Scene as no Horse Scene~~~~>>");
                    if (Application.internetReachability != NetworkReachability.NotReachable)
                    {
                        SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "Menu", -1);
                    }
                }
            }
            else
            {
                Debug.Log("Full Alive~~2~~>>");
                if (Application.internetReachability != NetworkReachability.NotReachable)
                {
                    StartCoroutine("newSceneloading");
                }
            }
        }
       
        
    }
    IEnumerator newSceneloading()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            if (NotificationScreenScript.instance)
            {
                // Waits frame by frame while the current notification is of type ALWAYS_ONE, so
                // the scene change does not start under it.
                while (NotificationScreenScript.instance.notificationType == NotificationScreenTypes.ALWAYS_ONE)
                {
                    Debug.Log(">> Juz Wait, Its GameCenter <<");
                    yield return null;
                }
            }
        }
        else
        {
            yield break;
        }
        
        // StartAnim is raised from 0 to 1 once and never past 1.
        if (AppPrefsNew.GetInt("StartAnim", 0) < 1) AppPrefsNew.SetInt("StartAnim", AppPrefsNew.GetInt("StartAnim", 0) + 1);
        // IsStartingTut defaults to true and TutStep to 1, so a fresh install starts tutorial
        // level 1 with the sniper rifle. Step 2 opens the store with isStoreMenu set, step 3
        // starts level 2 with the rocket weapon in the jungle, and a later step or a finished
        // tutorial opens the store with isStoreMenu cleared. Steps 1 to 3 also log analytics
        // events.
        if (AppPrefsNew.GetBool("IsStartingTut", true))
        {
            if (AppPrefsNew.GetInt("TutStep", 1) == 1)
            {
                Debug.Log(">> FA, IF1");
                GlobalScript.level = 1;
                SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "T1E1", (int)SceneType.T1E1);
                PlayGameType.singlePlayWeapon = SinglePlayWeapon.SniperRifle;
                BIOMenu.gameType = GameType.EnvironmentalIntegration;
                PlayGameType.singlePlayGameType = SinglePlayGameType.tutorialOne;
                PlayGameType.singlePlayGameTypeLevel = 1;
                FacebookManager.instance.LogEvent("Tutorial Started", null, null);
                PBFireBaseAnalytics.Instance.LogEvent("TutorialStarted");
            }
            else if (AppPrefsNew.GetInt("TutStep", 1) == 2)
            {
                Debug.Log(">> FA, IF2");
                SceneLoader.isStoreMenu = true;
                SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "Store", -1);
                FacebookManager.instance.LogEvent("Tutorial Mission One Completed", null, null);
                PBFireBaseAnalytics.Instance.LogEvent("TutorialMissionOneCompleted");
            }
            else if (AppPrefsNew.GetInt("TutStep", 1) == 3)
            {
                Debug.Log(">> FA, IF3");
                GlobalScript.level = 2;
                SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "TxE1", (int)SceneType.assasination);
                BIOMenu.gameType = GameType.EnvironmentalIntegration;
                PlayGameType.singlePlayWeapon = SinglePlayWeapon.RPGRocket;
                PlayGameType.singlePlayGameType = SinglePlayGameType.Assasination;
                PlayGameType.singlePlayGameTypeLevel = 1;
                PlayGameType.environmentType = EnvironmentType.Jungles;
                FacebookManager.instance.LogEvent("Tutorial Mission Two Started", null, null);
                PBFireBaseAnalytics.Instance.LogEvent("TutorialMissionTwoStarted");
            }
            else
            {
                Debug.Log(">> FA, ELSE1");
                SceneLoader.isStoreMenu = false;
                SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "Store", -1);
            }
        }
        else
        {
            Debug.Log(">> FA, ELSE2");
            SceneLoader.isStoreMenu = false;
            SceneLoader.setParameters(true, SplashType.SpritesSplash, FadingStatus.FADE_IN, "Store", -1);
        }
        yield return null;
    }
  
}
