/*
 * Draws a screen-space arrow sprite above a world anchor and makes it bob vertically. Start
 * creates the sprite only in default mode, so the null checks in Update cover other modes. Each
 * frame the anchor is projected to the screen, and the arrow's slot in HUD's arrow list picks the
 * matching health bar, whose background height lifts the arrow while that bar is active.
 */
using UnityEngine;

using FairyGUI;

public class RedTargetArrow : MonoBehaviour
{
    public static RedTargetArrow instance;
    public UIToolkit _targetArrowToolkit;
    public UISprite _targetArrow;

    public float _arrowPos_X;
    public float _arrowPos_Y;
    public float _arrowWidth;
    public float _arrowHeight;
    /// <summary>
    /// Lerp progress from min to max, reset each time it passes 1.
    /// </summary>
    public float t = 0.0f;

    public float min;
    public float max;
    public float movingFactor;

    public Vector3 _vec3;

    public Vector3 _pos;

    private float tempX = 0;
    private float tempY = 0;
    /// <summary>
    /// Position of this arrow's gameObject in HUD._listOfArrows, also used to index
    /// HUD._listOfBars.
    /// </summary>
    private int index = 0;


    public Transform _arrowPosition;


    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        _targetArrowToolkit.UnloadThenLoadTextures = false;
        _targetArrowToolkit._setTextureProperties();
        min = 0.9f;
        max = 1.0f;
        movingFactor = 1.0f;
        
        showTargetArrow();
    }

    public void showTargetArrow()
    {
        if (BIOMenu.gameType == GameType.TYPE_DefaultMode)
        {
                _targetArrow = _targetArrowToolkit.addSprite("Arrow.png", 0, 0);
                // The sprite starts hidden and is shown by Update once a position exists.
                _targetArrow.hidden = true;
                _targetArrow.setSize(_targetArrow.width, _targetArrow.height);
                _arrowWidth = _targetArrow.width;
                _arrowHeight = _targetArrow.height;
        }//For default map
    }

    void OnDestroy()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (HUD.reloadStarted)
        {
            if (_targetArrow != null)
                _targetArrow.hidden = true;
        }
        else
        {
            // tempX stays 0 until the first position is computed, so the arrow stays hidden until
            // then.
            if (tempX != 0)
            {
                if(_targetArrow != null && _targetArrow.hidden)
                {
                    _targetArrow.hidden = false;
                }
            }
        }

        movingFactor = Mathf.Lerp(min, max, t);

        // At 0.5 per second one sweep takes 2 seconds; swapping min and max then reverses it, so
        // the factor bobs between 0.9 and 1.0.
        t += 0.5f * Time.deltaTime;

        if (t > 1.0f)
        {
            float temp = max;
            max = min;
            min = temp;
            t = 0.0f;
        }

        _vec3 = Camera.main.WorldToScreenPoint(_arrowPosition.position);

        // Skips points behind the camera (negative z) or more than 200 units away, leaving the
        // last position in place.
        if (_vec3.z < 0 || _vec3.z > 200)
        {
            return;
        }
       
        _pos = GUIUtility.ScreenToGUIPoint(new Vector2(_vec3.x, _vec3.y));

        _arrowPos_X = (_vec3.x) - (_arrowWidth / 2.0f);
        // Screen.height / 40 is integer division. Example: height 800, projected y 400, arrow
        // height 40 gives (800 - 400 - 20 - 20) * 0.9 = 324.
        _arrowPos_Y = (Screen.height - _vec3.y - (Screen.height / 40) - (_arrowHeight / 2.0f)) * movingFactor;
        if (HUD.instance != null)
        {
            if (!GameOverScript.gameOver)
            {
                if(!rotatespine.died)
                {

            index = HUD.instance._listOfArrows.IndexOf(gameObject);
            if (HUD.instance._listOfBars[index] != null)
            {
                tempX = _arrowPos_X;

                    if (HUD.instance._listOfBars.Count > 0 && HUD.instance._listOfBars[index].activeInHierarchy)
                    {
                        // Negated so the example gives -324, then raised by the bar's background
                        // height.
                        tempY = (-1) * (_arrowPos_Y) + HUD.instance._listOfBars[index].GetComponent<HealthBarForOthers>()._barBG_Height;
                    }
                    else
                    {
                        tempY = (-1) * (_arrowPos_Y);
                    }
                    
                }
                if (_targetArrow != null)
                {
                    _targetArrow.position = new Vector3(tempX, tempY, 0);
                }
                }
            }

        }
    }
}
