/*
 * Registers the device for push notifications and forwards its registration id to the game server.
 * Start subscribes a handler to the notification manager's registration event before initializing
 * it. The handler reads the stored UID and starts a coroutine that posts the id, the token and a
 * platform flag as a form.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UTNotifications.Native;
using UTNotifications;


using FairyGUI;

public class PushNotification : MonoBehaviour
{
    public static PushNotification instance = null;
    // Use this for initialization
    void Start()
    {
        instance = this;
        Debug.Log(">>> PushNotification_1");
        var manager = UTNotifications.Manager.Instance;
        // The subscription is made before Initialize is called.
        manager.OnSendRegistrationId += SendRegistrationId;
        manager.Initialize(false,0,false);
        Debug.Log(">>> PushNotification_2");
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    private void SendRegistrationId(string providerName, string registrationId)
    {
        string uid = AppPrefsNew.GetString("UID");
        Debug.Log(">>> 1_SendRegistrationId for userId: " + uid + " providerName: " + providerName + " registrationId: " + registrationId);
        // The coroutine overload is chosen by its IEnumerator return type.
        StartCoroutine(SendRegistrationId(uid, providerName, registrationId));
    }

    protected IEnumerator SendRegistrationId(string userId, string providerName, string registrationId)
    {
        Debug.Log(">>> 2_SendRegistrationId ");
        WWWForm wwwForm = new WWWForm();
        wwwForm.AddField(SDF.deviceId, userId);
        wwwForm.AddField(SDF.deviceToken, registrationId);
        // The platform flag is always sent as 1, whatever the device.
        wwwForm.AddField(SDF.isAndroid, 1);

        WWW www = new WWW(ServerUrls.url_enableNotification, wwwForm);
        // The response is awaited but never read.
        yield return www;
    }
}
