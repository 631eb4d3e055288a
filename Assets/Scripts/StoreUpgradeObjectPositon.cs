/*
 * Slides an object between its starting position and a configured upgrade position each time
 * isUpgrade changes, easing each move over one second of real time. A new move stops any move
 * still running before it begins, so only one coroutine writes the position at a time.
 */
using UnityEngine;
using System.Collections;

public class StoreUpgradeObjectPositon : MonoBehaviour {

    public static bool enableUpgradePos = false;
    private Vector3 normalPos;
    public Vector3 upgradePos;
    
    private bool _isUpgrade;
    private bool _running;
    private bool isRunning;

    public bool isUpgrade {
        get{
            return _isUpgrade;
        } set{
            if(_isUpgrade == value)
                return;
            _isUpgrade = value;
            if(_isUpgrade) {
                StartCoroutine(moveObject(normalPos,upgradePos,1));
            } else {
                StartCoroutine(moveObject(upgradePos,normalPos,1));
            }
        }
    }
    
    void Start(){
        // normalPos is only captured here, so setting isUpgrade before Start runs would move from
        // or to the zero vector.
        normalPos = this.transform.position;
    }
    
    void Update() {
    
    }
    
    private IEnumerator moveObject(Vector3 startPos,Vector3 endPos,float duration=1.0f) {
        // Clearing _running ends the loop of the move in progress, and the wait below lasts until
        // that move resets isRunning.
        _running = false;
        while(isRunning) {
            yield return null;
        }
        // Real time is used, so the move still advances when Time.timeScale is zero.
        var startTime = Time.realtimeSinceStartup;
        isRunning = true;
        _running = true;
        while(_running) {
            var easetime = 1.0f;
            if(duration > 0.0f) {
                easetime = Easing.Exponential.easeOut((Time.realtimeSinceStartup-startTime)/duration);
            }
            transform.position = Vector3.Lerp(startPos,endPos,easetime);
            if(easetime >= 1.0f) {
                _running = false;
            }
            yield return null;
        }
        isRunning = false;                
    }
}
