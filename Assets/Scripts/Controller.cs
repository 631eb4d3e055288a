using UnityEngine;

/// <summary>A mounted knight's state: whether he or his horse was hit, has stopped or fell, and the soldiers of his group.</summary>
public class Controller : MonoBehaviour
{
	public static bool hitSoldier;
	public bool hitHorse, dont_run, knightdead_cs, startAgain;
	public GameObject[] soldier;
}
