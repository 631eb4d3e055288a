/*
 * Two-value enum with SINGLE as 0 and DIVIDED as 1.
 */
using UnityEngine;

public enum GlassType {
	SINGLE = 0,
	DIVIDED = 1
}
