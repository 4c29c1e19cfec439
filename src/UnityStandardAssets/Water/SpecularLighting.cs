/*
 * Each frame, copies the forward direction of an assigned light into the water material's
 * _WorldLightDir vector, in edit mode as well as play mode.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [RequireComponent (typeof(WaterBase))]
    [ExecuteInEditMode]
    public class SpecularLighting : MonoBehaviour
    {
        public Transform specularLight;
        private WaterBase m_WaterBase;

        public void Start ()
        {
            m_WaterBase = (WaterBase) gameObject.GetComponent (typeof(WaterBase));
        }
        

        public void Update ()
        {
            // Looks the component up again when the cached reference is missing, so Update still
            // works if Start has not run.
            if (!m_WaterBase)
            {
                m_WaterBase = (WaterBase) gameObject.GetComponent (typeof(WaterBase));
            }

            // Nothing is written unless both a light and a material are present.
            if (specularLight && m_WaterBase.sharedMaterial)
            {
                m_WaterBase.sharedMaterial.SetVector(
                    "_WorldLightDir",
                    specularLight.transform.forward);
            }
        }
    }
}
