using UnityEngine;
//  Controlls the Animation of The Horse Man and instantiating of Arrow
public class StartingHorseManController : MonoBehaviour {

	Animator anim;									// Refernce to the Animator Attached to horseman
	public AnimatorStateInfo currentBaseState;		// Current Dominant animation state
	
	int lookAroundstate = Animator.StringToHash ("Base Layer.look_around");		// Horseman look around state
	int idlestate = Animator.StringToHash ("Base Layer.ideal");					// Horsemanm ideal state
	int chargingState = Animator.StringToHash ("Base Layer.charge");			// Horseman Charging state
	int shootState = Animator.StringToHash ("Base Layer.shoot");				// Horseman shooting state

	int charge = Animator.StringToHash ("charge");								// Starts the Charning Animation
	int shoot = Animator.StringToHash ("shoot");								// initiaates the shooting Animation
	int ideal = Animator.StringToHash ("ideal");								// Interchanges the State from Ideal and Look Around

	float fixedtime;															// Temporary variable for timing
	public GameObject arrow;													// Reference to the Arrow Holder to be instantiated
	public StartingBowScript refOfBow;											// Refernce of the Bow so that we can change its animator bool
	public arrowShootStarting refOfarrowMov;									// Refrenceof the arrow Object removed

	void Start () {
		anim = GetComponent<Animator> ();
		// The arrow stays hidden until 0.5 s into the charge state.
		arrow.SetActive (false);
		fixedtime = 0;
	}

	void Update () {
		
		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);		// Sets the current Dominant state
		if (currentBaseState.nameHash == lookAroundstate) {
			
		} 
		else if (currentBaseState.nameHash == idlestate) {
			
		} 
		else if (currentBaseState.nameHash == chargingState) {
		
			anim.SetBool (charge, false);												// Turns the idealtocharge bool off so it doesnt go to charge state again
			// Timeline in charge: the arrow shows at 0.5 s, the bow takes position at 1.1 s, and
			// the shot fires at 2 s. Because fixedtime is reset to 0 in the frame the shot fires,
			// the checks below see 0 in that frame.
			if (fixedtime < 2.2f) {
				fixedtime += Time.deltaTime;
			}
			if (fixedtime >= 2f) {														// Switches bool to enter into Shoot Phase
				anim.SetBool (shoot, true);
				refOfBow.changeShootVariable (true);									// Switches bool of bow to shoot
				refOfarrowMov.Initialize ();											// Calls the Initailize function to start shoot of arrow

				refOfarrowMov.Fire = true;
				fixedtime = 0;
			}

			if (fixedtime >= 1.1f) {							// Changes the bool of bow for taking final position
				refOfBow.changeTakePosVariable (true);			
			}else if(fixedtime >= 0.5){						// Initializes the arrow, Activate
				arrow.SetActive (true);
			}
		} else if (currentBaseState.nameHash == shootState) {
			refOfBow.changeShootVariable (false);			// Turns of the shoot vaiable of bow

			// In the shoot state fixedtime counts up from the 0 set at the shot, and the arrow is
			// shown again after 1 s.
			if(fixedtime < 1f){
				fixedtime += Time.deltaTime;
			}
			if (fixedtime >= 1f) {
				arrow.SetActive (true);
			}
		}
	}
	
	public void lookToIdeal(bool value)
	{
		anim.SetBool (ideal, value);	
	}

	public void idealToCharge(bool value)
	{
		anim.SetBool (charge, value);
	}
}
