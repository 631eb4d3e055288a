/*
 * On Start, adjusts the layout for the iPad, androidTab, AppleTablet and AndroidNormal values of
 * SceneLoader.Device_Type, while other types keep the scene layout. With isBrownPatti set, it
 * moves rectTranform to (0, 200, 0) and hides the first two blackBg entries; otherwise it rescales
 * this transform.
 */
using UnityEngine;

public class DeviceSpecificPosition : MonoBehaviour
{
    public bool isBrownPatti;
    public RectTransform rectTranform;
    public GameObject[] blackBg;
    // Use this for initialization
    void Start()
    {
        Debug.Log("Device Type"+ SceneLoader.Device_Type);
        switch (SceneLoader.Device_Type)
        {
            case DeviceResolutionType.iPad:
			case DeviceResolutionType.androidTab:
			case DeviceResolutionType.AppleTablet:
			case DeviceResolutionType.AndroidNormal:
                {
                    if (isBrownPatti)
                    {
                        rectTranform.anchoredPosition3D = new Vector3(0.0f, 200.0f, 0.0f);
                        // blackBg must hold at least two elements for this branch.
                        blackBg[0].gameObject.SetActive(false);
                        blackBg[1].gameObject.SetActive(false);
                    }
                    else
                    {
                        // The x scale is kept, while y and z are overwritten with fixed values
                        // rather than multiplied.
                        transform.localScale = new Vector3(transform.localScale.x, 308549f, 376436f);
                    }
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
