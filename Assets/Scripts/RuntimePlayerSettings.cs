/*
 * Holds a bundle version code, serialized and active in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public  class RuntimePlayerSettings : MonoBehaviour
{
	[SerializeField]
	public int bundleVersionCode;
}
