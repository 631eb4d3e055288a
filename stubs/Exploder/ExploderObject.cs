// Stand-in for the Exploder asset's ExploderObject, the component that breaks meshes apart. The
// scripts only look it up on the object "Exploder" and test that it is there; nothing is broken here.
using UnityEngine;

public class ExploderObject : MonoBehaviour { }
