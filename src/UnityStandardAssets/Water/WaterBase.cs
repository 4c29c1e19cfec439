using UnityEngine;

namespace UnityStandardAssets.Water
{
    /// <summary>
    /// Holds the water's shared material, which the other water scripts write to.
    /// </summary>
    public class WaterBase : MonoBehaviour
    {
        public Material sharedMaterial;
    }
}
