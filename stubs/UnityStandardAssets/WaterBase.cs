// Stand-in for the Water package of Unity's standard assets (UnityStandardAssets.Water.WaterBase):
// the water component that holds the shared water material the helper scripts write to.
using UnityEngine;

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour
    {
        public Material sharedMaterial = new Material();
    }
}
