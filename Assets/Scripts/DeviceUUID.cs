/*
 * On Awake, fills static device and locale values: a device ID kept under the "UID" preference, a
 * country code read through an Android plugin object, and the game version string in GlobalScript.
 * An ID is stored only when no "UID" exists yet, so later launches reuse the first value. The
 * country code starts as "IN" and is saved under "CountryCode".
 */
using UnityEngine;
using System;
using System.Text;
using System.Security.Cryptography;

public class DeviceUUID: MonoBehaviour
{
void Awake()
{
        createNewDeviceID();
        getCountryCode();
        getAppVersionInGame();
}

    public static string deviceID = string.Empty;
    public static string country = "IN";

    private AndroidJavaObject testobj;
    AndroidJavaObject playerActivityContext ;

    public void createNewDeviceID()
    {
        string deviceId = null;

		// Appends the first five characters of a fresh GUID to the hardware identifier, so the
		// value differs between installs on one device; deviceUUID keeps it only if nothing is
		// stored yet.
		deviceId = SystemInfo.deviceUniqueIdentifier + System.Guid.NewGuid().ToString().Substring(0, 5);

        Debug.Log(">>> device id is " + deviceId);

        if (deviceId != null)
        {
            deviceUUID(deviceId);
        }
    }

    void deviceUUID(string id)
    {
        Debug.Log(">>>>>> UUID ID_1: " + AppPrefsNew.GetString("UID"));
        if (string.IsNullOrEmpty(AppPrefsNew.GetString("UID")))
        {
            Debug.Log(">>>>> UUID ID_2");

            AppPrefsNew.SetString("UID", id);
            deviceID = id;
        }
        else
        {            
            deviceID = AppPrefsNew.GetString("UID");
        }

        Debug.Log(">>>>>> Device id generated: " + deviceID);
    }

    public void getCountryCode()
    {
        Debug.Log("call to get country code..");
        string countryCode = null;

            countryCode = "IN";

            // The activity context and plugin object are looked up on the first call and reused by
            // later calls while this component lives.
            if (testobj == null)
            {
                using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    playerActivityContext = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
                }

                using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.evnoren.loader1.StartService"))
                if (pluginClass != null)
                {
                    testobj = pluginClass.CallStatic<AndroidJavaObject>("instance");
                    testobj.Call("setContext", playerActivityContext);
                }
            }

            string get_country_code = testobj.Call<string>("GetCountryCode");

            Debug.Log(">>>>> 11111111 country code in android..... = " + get_country_code);
            string tmp_country_code = get_country_code.ToUpper();
            Debug.Log(">>>>> 22222222 country code in android..... = " + tmp_country_code);
            // An empty plugin answer keeps the "IN" default; any other answer is stored
            // upper-cased, e.g. "us" becomes "US".
            if (!tmp_country_code.Equals(string.Empty))
            {
                countryCode = tmp_country_code;
            }

        Debug.Log(">>>>> country code in android..... = " + countryCode);

        if (countryCode != null)
        {
            setCountry(countryCode);
        }    }

    // Get App version
    public void getAppVersionInGame()
    {
        string versionString = null;

            // Needs a RuntimePlayerSettings component on the same object; version 1.5 with bundle
            // code 13 gives "1.5.13", which setVersion stores as "v1.5.13".
            versionString = Application.version + "." + GetComponent<RuntimePlayerSettings>().bundleVersionCode;
        if (versionString != null)
        {
            setVersion(versionString);
        }
    }

    void setVersion(string version)
    {
        GlobalScript.GameVersion = "v"+version;
    }

    void setCountry(string countryName)
    {
        country = countryName;
        AppPrefsNew.SetString("CountryCode", country);     
        Debug.Log("country is" + country);
    }
}
