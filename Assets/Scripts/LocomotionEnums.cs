/*
 * Declares four leg-cycle phases, numbered 0 to 3, and two motion types.
 */
using UnityEngine;

public enum LegCyclePhase {
	Stance = 0,
	Lift = 1,
	Flight = 2,
	Land = 3
}

[System.Serializable]
public enum MotionType {
	WalkCycle = 0,
	Grounded = 1
}
