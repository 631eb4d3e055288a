/*
 * Once a non-demo, non-TAPRUSH game starts, moves this object to layer 11.
 */
using UnityEngine;

public class ChangeBridgeLayerTxE6 : MonoBehaviour
{
	bool once=true;
	
	void Update()
	{
		if(once && !GlobalScript.isStartDemo && PlayGameType.singlePlayGameType!=SinglePlayGameType.TAPRUSH)
		{
			once=false;
			gameObject.layer=11;
		}
	}
}
