/*
 * Each frame, in edit mode too, scrolls a water material by writing into _WaveOffset an offset
 * built from time, WaveSpeed and _WaveScale.
 */
using UnityEngine;


namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        // Update is called once per frame
        private void Update()
        {
            var mr = GetComponent<Renderer>();
            // Exits quietly without a renderer or a material.
            if (!mr)
            {
                return;
            }
            Material mat = mr.sharedMaterial;
            if (!mat)
            {
                return;
            }

            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");
            // Example: Time.time 40 gives t 2; with _WaveScale 0.5 and WaveSpeed.x 1.5, offset4.x
            // is 1.5 and Repeat wraps it to 0.5.
            float t = (Time.time / 20.0f);

            Vector4 offset4 = waveSpeed * (t * waveScale);
            // Repeat wraps each component into the range 0 up to 1, keeping offsets small as time
            // grows.
            Vector4 offsetClamped = new Vector4(
                Mathf.Repeat(offset4.x, 1.0f),
                Mathf.Repeat(offset4.y, 1.0f),
                Mathf.Repeat(offset4.z, 1.0f),
                Mathf.Repeat(offset4.w, 1.0f)
                );
            mat.SetVector("_WaveOffset", offsetClamped);
        }
    }
}
