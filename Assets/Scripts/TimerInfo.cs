/*
 * Holds data for a timed process and the item it works on. The constructor sets defaults, and
 * currentItem and currentSelection keep their zero default.
 */
using UnityEngine;



public class TimerInfo{

    public float startTime;
    public int duration;
    public int counter;
    public string datastring;
    public string upgradingstring;
    public int value;
    public bool startedInError;
    public int currentItem;
    public int currentSelection;
     
    public TimerInfo() {
        startTime = 0;
        duration = 0;
        counter = 0;
        datastring = "LANLERIO";
        upgradingstring = "LANLERIO";
        value = 0;
        startedInError = false;
    }
}
