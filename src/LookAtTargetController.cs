using UnityEngine;

public class LookAtTargetController : MonoBehaviour {

	public Transform Target;
	public bool smooth = true;
	public float damping = 6.0f ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Target != null) {
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
				// Each frame turns a fraction (deltaTime * damping) of the remaining angle, so
				// larger damping turns faster.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
			{
				// Just lookat
				transform.LookAt(Target);
				
			}
		}
	}
}
