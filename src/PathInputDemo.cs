using UnityEngine;
using DG.Tweening;

/// <summary>
/// Drives the spline tween by hand: the arrow keys scrub its position instead of letting it play.
/// </summary>
public class PathInputDemo : MonoBehaviour {

    /// <summary>
    /// A time position within the tween, kept between 0 and the full duration.
    /// </summary>
    public float progress = 0; //how much the character on path
    public float speedMultiplier = 10; 
    private SWS.splineMove move;
    private Animator animator;



	// Use this for initialization
	void Start () {
        // take a reference to the Animator component for this object
        animator = GetComponent<Animator>();
        move = GetComponent<SWS.splineMove>();
        move.StartMove();
        move.Pause(0); //start position
        progress = 0;
	}
	
	// Update is called once per frame
	void Update () 
    {
        //multiplier for movement speed
        float mult = speedMultiplier / 100;
        // Duration including loops, which is the same range that fullPosition uses.
        float duration = move.tween.Duration(true);

        //move cube to right
        if(Input.GetKey("right")){
            // Example: speedMultiplier 10 gives mult 0.1, so holding right advances one second of
            // tween time per real second.
            progress += Time.deltaTime * 10 * mult; //*multiplier
            progress = Mathf.Clamp(progress, 0, duration); //keep in range
            move.tween.fullPosition = progress; //set position
        }

        //move cube to left
        if(Input.GetKey("left")){
            progress -= Time.deltaTime * 10 * mult; //*multiplier
            progress = Mathf.Clamp(progress, 0, duration); //keep in range
            move.tween.fullPosition = progress; //set position
        }

        //enable walk/run animation only when moving
        if (Input.GetKey("right") || Input.GetKey("left"))
        {
            // Speed is 0 at either end, so the walk animation stops when progress is clamped.
            if (progress != 0 && progress != duration)
                animator.SetFloat("Speed", move.speed);
            else
                animator.SetFloat("Speed", 0);
        }
        else
            animator.SetFloat("Speed", 0);
	}

    //rotate cube based on movement direction
    void LateUpdate()
    {
        // Adds 180 degrees of yaw on each frame left is held, after Update has set the tween
        // position for that frame.
        if(Input.GetKey("left")){
            Vector3 rot = transform.localEulerAngles;
            rot.y += 180;
            transform.localEulerAngles = rot;
        }
        
    }
}
