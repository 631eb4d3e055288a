/*
 * Runs a bow animator from its current base-layer state. Each frame it plays or stops sounds,
 * shows or hides the arrow, and then writes the fire and hit flags into the animator bools. Fire
 * is cleared in the showArrow state and hit is cleared in the hit state, so a true flag set
 * elsewhere lasts until the animator reaches that state.
 */
using UnityEngine;
public class MultiHorse : MonoBehaviour
{
	public bool fire;
	public AnimatorStateInfo currentBaseState;
	public bool hit;
	/// <summary>
	/// State checks use full-path hashes such as "Base Layer.fire", while the animator bools below
	/// use the short parameter names.
	/// </summary>
	public int fireState = Animator.StringToHash ("Base Layer.fire");
	public int idleState = Animator.StringToHash ("Base Layer.idle");
	public int showState = Animator.StringToHash ("Base Layer.showArrow");
	public int hitState = Animator.StringToHash ("Base Layer.hit");
	private int h_fire = Animator.StringToHash ("fire");
	private int h_hit = Animator.StringToHash ("hit");

	private Animator anim ;
	public AudioSource bowDraw;
	public AudioSource shootSound;
	public AudioSource getArrowSound;
	public Transform arrow;
	public float setSpeed;
	public Quaternion rotation;

	
	void Start (){
		anim = GetComponent < Animator > ();
	}

	void OnEnable(){
	}

	void Update () {

		// Any nonzero x, y or z of the local rotation quaternion resets it to identity, which
		// keeps the object aligned with its parent.
		if (transform.localRotation.x != 0 || transform.localRotation.y != 0 || transform.localRotation.z != 0) {
			transform.localRotation = Quaternion.Euler(Vector3.zero);
		}


		currentBaseState = anim.GetCurrentAnimatorStateInfo (0);
		
		if (currentBaseState.nameHash == fireState) {
			anim.speed = 1;

			if(!shootSound.isPlaying)
				shootSound.Play();
			if(!getArrowSound.isPlaying)
				getArrowSound.Play();
			arrow.gameObject.SetActive (false);
		} 
		if (currentBaseState.nameHash == idleState) {
			anim.speed = 1;
		}
		if(currentBaseState.nameHash == showState){
			anim.speed = 1;
			if(!bowDraw.isPlaying)
				bowDraw.Play();
			fire = false;
			arrow.gameObject.SetActive (true);
		}
		if(currentBaseState.nameHash == hitState){
			anim.speed = 1;
			arrow.gameObject.SetActive (true);
			hit = false;
			if(shootSound.isPlaying)
				shootSound.Stop();
			if(getArrowSound.isPlaying)
				getArrowSound.Stop();
			if(bowDraw.isPlaying)
				bowDraw.Stop();
		}
		Debug.Log("hit"+hit );
		// These bools are written after the state handling, so a flag cleared above is sent as
		// false in the same frame.
		anim.SetBool (h_hit,hit); 
		anim.SetBool (h_fire, fire);    
	}
}
