// Stand-in for the Facebook SDK for Unity's example menus (Facebook.Unity.Example.MenuBase): a
// screen that draws its controls each frame (GetGui) and shows the last result it was handed,
// which it also prints as one line.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
        protected string LastResponse = string.Empty;

        protected abstract void GetGui();

        void OnGUI()
        {
            GetGui();
            GUILayout.Label(LastResponse);
        }

        protected bool Button(string label) => GUILayout.Button(label);

        protected void LabelAndTextField(string label, ref string text)
        {
            GUILayout.Label(label);
            text = GUILayout.TextField(text);
        }

        protected void HandleResult(IResult result)
        {
            if (result == null)
                LastResponse = "No response";
            else if (!string.IsNullOrEmpty(result.Error))
                LastResponse = "Error: " + result.Error;
            else if (result.Cancelled)
                LastResponse = "Cancelled: " + result.RawResult;
            else
                LastResponse = "Success: " + result.RawResult;
            Debug.Log(LastResponse);
        }
    }
}
