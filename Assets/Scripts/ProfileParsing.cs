using Prime31;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Serialization;



using FairyGUI;

/// <summary>
/// Start and Update are empty, so this component does nothing.
/// </summary>
public class ProfileParsing : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
