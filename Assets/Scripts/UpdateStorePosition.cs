/*
 * Shows one store item at a time and slides between them. Start scales the object by device type,
 * takes the centre point from the first item, derives off-screen points at z 40 (left) and z 0
 * (right), and hides every item but the first. MoveObjectTo either snaps the current item back to
 * the centre or starts a coroutine that eases the new item in from one side while the old one
 * leaves toward the other. The centre's z depends on the current menu screen. A new slide cuts
 * short any slide still running.
 */
using System.Collections;
using UnityEngine;

public class UpdateStorePosition : MonoBehaviour
{
    /// <summary>
    /// Cast to int and compared with item indices, so Turntable matches index 3.
    /// </summary>
    public enum itemName
    {
        Guns,
        Launchers,
        Snipers,
        Turntable,
        Ammunition,
        MedicalAid
    }

    public int totalItems;
    public GameObject[] storeItems;
    public static UpdateStorePosition instance;
    public Vector3 leftpoint;
    public Vector3 rightpoint;
    public Vector3 centrepoint;

    /// <summary>
    /// Index of the item in view; it starts at 0, matching Start leaving only item 0 active.
    /// </summary>
    int currebtObj;

    public Light menuLight;

    private bool _running;
    private bool isRunning;
    private AudioClip slidesound;

    private void Start()
    {
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.Iphone:
                transform.localScale = new Vector3(0.91f, 1.0f, 0.62f);
            break;

            case DeviceResolutionType.IphoneWide:
            case DeviceResolutionType.Iphone6:
            case DeviceResolutionType.Iphone6p:
                transform.localScale = new Vector3(1.05f, 1.0f, 0.73f);
            break;
        }

        // Set up the instance of the class provided
        instance = this;
        // storeItems must not be empty, because index 0 is read next.
        totalItems = storeItems.Length;

        // Establish points for when a new weapon object comes into view and when the old one should stop being seen
        centrepoint = storeItems[0].transform.position;
        leftpoint = centrepoint;
        leftpoint = new Vector3(leftpoint.x, leftpoint.y, 40f);
        rightpoint = centrepoint;
        rightpoint = new Vector3(rightpoint.x, rightpoint.y, 0f);
        for (int i = 0; i < totalItems; i++)
        {
            if (i > 0)
            {
                storeItems[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Move the specified object to position it where we want to
    /// </summary>
    /// <param name="itemIndex"></param>
    public void MoveObjectTo(int itemIndex)
    {
        // Same index: no animation, only a snap to the centre for the current screen.
        if (currebtObj == itemIndex)
        {
            RefreshPosition(itemIndex);
            return;
        }

        // For a higher index the new item enters from rightpoint and the old one exits to
        // leftpoint; a lower index does the reverse. The index is updated after the coroutine
        // starts, so its final refresh uses the new item.
        StartCoroutine(moveObject(storeItems[itemIndex].transform, storeItems[currebtObj].transform, itemIndex > currebtObj ? rightpoint : leftpoint, itemIndex > currebtObj ? leftpoint : rightpoint));
        currebtObj = itemIndex;

        if (currebtObj == (int)itemName.Turntable)
        {
            menuLight.intensity = 2.7f;
        }
        else
        {
            menuLight.intensity = 2f;
        }
    }

    private void Update()
    {
    }

    /// <summary>
    /// Actually move the specified transform, position to start from, and position to arrive at
    /// </summary>
    /// <param name="objectToCome"></param>
    /// <param name="objectToGo"></param>
    /// <param name="pointFromCome"></param>
    /// <param name="pointToGo"></param>
    /// <param name="duration"></param>
    /// <returns></returns>
    private IEnumerator moveObject(Transform objectToCome, Transform objectToGo, Vector3 pointFromCome, Vector3 pointToGo, float duration = 1.0f)
    {
        if (UpperHeader.menuFlowScreen == MenuFlowScreens.MainMenu || UpperHeader.menuFlowScreen == MenuFlowScreens.Upgrade || UpperHeader.menuFlowScreen == MenuFlowScreens.SquadSelector)
        {
            centrepoint = new Vector3(centrepoint.x, centrepoint.y, 25.45f);
        }
        else
        {
            centrepoint = new Vector3(centrepoint.x, centrepoint.y, 25.124f);
        }
        Debug.Log("Point to go " + centrepoint + "      " + centrepoint);

        // Clearing _running makes an earlier slide's loop exit at its next check. This call then
        // waits until that slide clears isRunning before taking over.
        _running = false;
        while (isRunning)
		{
			yield return 0;
		}
		_running = true;
        isRunning = true;
        if (EquippedGuns.instance != null)
        {
            objectToGo.gameObject.SetActive(false);
        }
        Vector3 startPos = pointFromCome;

        // The new item is placed at its start point and shown, and one frame passes before timing
        // begins.
        objectToCome.position = startPos;
        objectToCome.gameObject.SetActive(true);
        yield return 0;

        // Real time is used, so the slide ignores Time.timeScale.
        float starttime = Time.realtimeSinceStartup;

        if (slidesound == null)
            slidesound = Resources.Load("slidesound", typeof(AudioClip)) as AudioClip;
        if (slidesound != null)
        {
            if (!UI.instance)
                UI.instance = (UI)FindObjectOfType(typeof(UI));
            UI.instance.playSound(slidesound);
        }
        while (_running)
        {
            float currenttime = Time.realtimeSinceStartup;
            float easetime = 1.0f;
            if (duration > 0) 
                easetime = Easing.Exponential.easeOut((currenttime - starttime) / duration);
            objectToCome.position = Vector3.Lerp(startPos, centrepoint, easetime);
            objectToGo.position = Vector3.Lerp(centrepoint, pointToGo, easetime);
            if ((currenttime >= (starttime + duration)) || easetime >= 1.0f)
            {
                _running = false;
            }
            yield return 0;
        }

        // The old item is pinned at its exit point and hidden, and then the showcase of the new
        // current item is refreshed.
        isRunning = false;
        objectToGo.position = pointToGo;
        objectToGo.gameObject.SetActive(false);
        StoreItemsReferences.instance.itemShowCases[currebtObj].RefreshPosition();
    }

    public void RefreshPosition(int itemIndex)
    {
        // Only z changes: 25.45 on the main menu, upgrade and squad selector screens, and 25.124
        // on every other screen.
        if (UpperHeader.menuFlowScreen == MenuFlowScreens.MainMenu || UpperHeader.menuFlowScreen == MenuFlowScreens.Upgrade || UpperHeader.menuFlowScreen == MenuFlowScreens.SquadSelector)
        {
            centrepoint = new Vector3(centrepoint.x, centrepoint.y, 25.45f);
        }
        else
        {
            centrepoint = new Vector3(centrepoint.x, centrepoint.y, 25.124f);
        }
        storeItems[itemIndex].transform.position = centrepoint;
    }
}
