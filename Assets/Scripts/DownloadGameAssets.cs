/*
 * Downloads asset bundles into Unity's cache and tracks each transfer's progress for callers.
 * DownloadAsset records an entry and returns its index for polling through getDownloadingAsset,
 * while CacheAsset runs an unrecorded download whose loaded bundle stays in currentCached. Both
 * run DownloadAndCache, which waits for the cache, restarts itself when progress goes backwards or
 * the version check fails, shows popups on errors, and sets the shared isDownloading flag. Start
 * points the source at a folder under Application.dataPath.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Per-download state that the coroutine fills while callers poll it; selectedId is only set by
/// CacheAsset, to reset that map's downloaded flag.
/// </summary>
public class DownloadingAssetInfo
{
    public string name;
    public WWW www;
    public float progress;
    public bool error;
    public bool isDone;
    public int selectedId;
}

public class DownloadGameAssets : MonoBehaviour
{
    /// <summary>
    /// Cache version passed to both LoadFromCacheOrDownload and IsVersionCached; raising it makes
    /// bundles cached under the old number count as missing.
    /// </summary>
    public static int Version = 13;
    public static DownloadGameAssets instance;
    public bool isDownloading = false;
    public AssetBundle currentCached;


    public string AssetsDownloadLink = "http://assets.gamehost.example/ArrowForce/v1.5/";

    List<DownloadingAssetInfo> assets = new List<DownloadingAssetInfo>();


	void Start () 
    {
        instance = this;

        for (int i = 0; i < assets.Count; i++)
        {
            if (assets[i].www != null)
            {
                Debug.Log("NAme...." + assets[i].name);
                assets[i].www.Dispose();
                assets[i].www = null;
            }
        }
	    // Replaces the field's default at startup, so bundle names resolve against the application
	    // data folder.
	    AssetsDownloadLink = "file://"+Application.dataPath+"/";
	}

    public int DownloadAsset(string name)
    {
        DownloadingAssetInfo info = new DownloadingAssetInfo();
        info.name = name;
        assets.Add(info);
        StartCoroutine(DownloadAndCache(info));
        // Entries are only ever added, never removed, so a returned index stays valid for
        // getDownloadingAsset.
        return assets.Count - 1;
    }


    public void CacheAsset(string name, int selectedId)
    {
        DownloadingAssetInfo info = new DownloadingAssetInfo();
        info.name = name;
        info.selectedId = selectedId;
        StartCoroutine(DownloadAndCache(info, true));
    }

    public DownloadingAssetInfo getDownloadingAsset(int id)
    {
        if (id < 0 || id >= assets.Count) return null;
        return assets[id];
    }

    IEnumerator DownloadAndCache(DownloadingAssetInfo asset, bool keepInCache = false)
    {

        asset.progress = 0f;
        asset.error = false;
        asset.isDone = false;
        // Yields one frame, then frees unused assets and collects garbage before the transfer
        // starts.
        yield return 0;
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        while (!Caching.ready)
        {
            yield return null;
        }
        asset.www = WWW.LoadFromCacheOrDownload(AssetsDownloadLink + asset.name, Version);
        float timeout = 0;
        while (!asset.www.isDone)
        {
            timeout += Time.deltaTime;
            // Only cached downloads have a time limit. After more than 2 seconds of summed frame
            // time, a popup appears, that map's MapDownloaded flag is reset to 0, and the transfer
            // is abandoned. The popup's action closes the recommendation or scroll screen, or
            // loads the Store scene.
            if (timeout > 2.0f && keepInCache)
            {
                GameObject notif = (GameObject)Instantiate(Resources.Load("Notification"));
                notif.GetComponent<NotificationScreenScript>().infoPopup("DATA CORRUPT", "Downloaded data has been corrupted.\nPlease Restart game and\nDownload again.",
                    () =>
                    {
                        if (WeaponReccomend.instance != null)
                            WeaponReccomend.instance.buttonPressed(WeaponReccomend.instance.cancel);
                        if (GUIScrolling.instance != null)
                            GUIScrolling.instance.backPressed();
                        else
                        {
                            SceneLoader.isStoreMenu = true;
                            SceneLoader.setParameters(true, SplashType.Splash, FadingStatus.FadeIn, "Store", -1);
                        }
                    });
                asset.www.Dispose();
                asset.www = null;
                AppPrefsNew.SetInt("MapDownloaded" + asset.selectedId, 0);
                isDownloading = false;
                yield break;
            }
            Debug.Log("is Downloading....");
            isDownloading = true;
            // If reported progress drops below the stored value, the transfer is discarded and a
            // new coroutine restarts with the same entry. For example, a stored 0.6 followed by a
            // reading of 0.4 triggers a restart; a stored 1.0 never does.
            if (asset.progress > asset.www.progress && asset.progress < 1.0f)
            {
                asset.www.Dispose();
                asset.www = null;
                Debug.Log("Downloading again...");
                StartCoroutine(DownloadAndCache(asset, keepInCache));
                isDownloading = false;
                yield break;
            }

            asset.progress = asset.www.progress;
            yield return 0;
        }
        isDownloading = false;
        // On a network error, progress resets to 0 and error becomes true, which is what pollers
        // of the entry see.
        if (asset.www.error != null)
        {
            Debug.Log("Error : " + asset.www.error + "....play..." + keepInCache);
            asset.www.Dispose();
            asset.www = null;
            asset.progress = 0;
            asset.error = true;

            GameObject notif = (GameObject)Instantiate(Resources.Load("Notification"));
            notif.GetComponent<NotificationScreenScript>().infoPopup("NETWORK ERROR", "There is something wrong in network.\nPlease check your network and\nRestart game.", null);

            yield break;
        }
        // A finished download not reported as cached at this version is retried from the start
        // after a popup.
        if (Caching.IsVersionCached(AssetsDownloadLink + asset.name, Version))
        {
            asset.isDone = true;
        }
        else
        {
            asset.www.Dispose();
            asset.www = null;
            asset.progress = 0;

            GameObject notif = (GameObject)Instantiate(Resources.Load("Notification"));
            notif.GetComponent<NotificationScreenScript>().infoPopup("DATA ERROR", "Downloaded data has been corrupted.\nDownloading Again.", null);
            StartCoroutine(DownloadAndCache(asset, keepInCache));

            yield break;
        }
        yield return 0;
        asset.progress = 1;
        // Tracked downloads only need the bundle on disk, so it is unloaded with its objects right
        // away; cached downloads keep it open in currentCached.
        AssetBundle bundle = asset.www.assetBundle;
        Debug.Log("NAME...."+bundle);
        if (!keepInCache)
        {
            bundle.Unload(true);
            asset.www.Dispose();
            asset.www = null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
        else
            currentCached = bundle;
    }

    /// <summary>
    /// Disposes any transfers still open when this component is destroyed.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < assets.Count; i++)
        {
            if (assets[i].www != null)
            {
                Debug.Log("NAme...." + assets[i].name);
                assets[i].www.Dispose();
                assets[i].www = null;
            }
        }
    }
}
