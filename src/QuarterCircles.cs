/*
 * Holds the four quarter animators (Yellow, Red, Blue and Purple in order) and rotates the parent
 * transform while CanRotate is set. The speed is a random value between minRotationSpeed and
 * maxRotationSpeed, redrawn on every direction change. Each hit method sets the boolean parameter
 * "quarterCircleYellowCorrectHit" on its own animator, and Idle clears it on all four.
 */
using UnityEngine;

public class QuarterCircles : MonoBehaviour {

    public Animator animator1;
    public Animator animator2;
    public Animator animator3;
    public Animator animator4;
    public float CurrentSpeed { get; set; }
    public bool CanRotate { get; set; }
    public float minRotationSpeed = 20.0f;
    public float maxRotationSpeed = 50.0f;

    /// <summary>
    /// Starts counterclockwise, opposite to the pointer's default clockwise direction.
    /// </summary>
    private bool clockwiseRotation = false;
    private Transform myTransform;

    // Use this for initialization
    void Start () {
        CanRotate = false;
        CurrentSpeed = RandomRotationSpeed();
        // myTransform is set here, so Rotate relies on Start having run; CanRotate stays false
        // until GamePlayManager sets it.
        myTransform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
        Rotate();
	}

    public void YellowHit()
    {
        animator1.SetBool("quarterCircleYellowCorrectHit", true);
    }

    public void RedHit()
    {
        animator2.SetBool("quarterCircleYellowCorrectHit", true);
    }

    public void BlueHit()
    {
        animator3.SetBool("quarterCircleYellowCorrectHit", true);
    }

    public void PurpleHit()
    {
        animator4.SetBool("quarterCircleYellowCorrectHit", true);
    }

    public void Idle()
    {
        animator1.SetBool("quarterCircleYellowCorrectHit", false);
        animator2.SetBool("quarterCircleYellowCorrectHit", false);
        animator3.SetBool("quarterCircleYellowCorrectHit", false);
        animator4.SetBool("quarterCircleYellowCorrectHit", false);
    }

    private void Rotate()
    {
        if (CanRotate)
        {
            float rotation = CurrentSpeed * Time.deltaTime * (clockwiseRotation ? -1 : 1);
            myTransform.Rotate(new Vector3(0, 0, rotation));
        }
    }

    private float RandomRotationSpeed()
    {
        return Random.Range(minRotationSpeed, maxRotationSpeed);
    }

    public void InvertRotation()
    {
        clockwiseRotation = !clockwiseRotation;
        // A new speed is drawn on each reversal, anywhere from 20 to 50 with the defaults.
        CurrentSpeed = RandomRotationSpeed();
    }
}
