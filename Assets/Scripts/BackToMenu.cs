using UnityEngine;

public class BackToMenu : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown("escape"))
        {
            Application.LoadLevel("LevelLoader");
        }
    }
}
