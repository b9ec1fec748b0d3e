/*
 * Rotates the pointer sprite at a speed that grows with each correct tap up to a cap, and tracks
 * which coloured quarter it is over through 2D trigger entries. ChangePointer picks a new random
 * colour and sets how many quarter entries may pass before the round is lost. GamePlayManager
 * resets LoopNumber on each correct tap and asks HasGameOverByLoopNumber whether the limit is
 * passed.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {

    public float rotationSpeed = 50.0f;
    public float maxRotationSpeed = 300.0f;
    public float speedIncrease = 10.0f;
    public Transform pointerTransform;
    public Sprite[] pointerSprites;
    public bool IsOnYellow { get; set; }
    public bool IsOnRed { get; set; }
    public bool IsOnBlue { get; set; }
    public bool IsOnPurple { get; set; }
    public int CurrentPointerSpriteIndex { get; set; }
    public int LastPointerSpriteIndex { get; set; }
    public bool CanRotate { get; set; }
    public bool CanCountLoopNumber { get; set; }
    public int LoopNumber { get; set; }
    public int NextLoopNumberGameOver { get; set; }

   
    private SpriteRenderer mySpriteRender;
    private bool clockwiseRotation = true;
    

	// Use this for initialization
	void Start () {
        mySpriteRender = GetComponent<SpriteRenderer>();
        // The sentinel values make the first ChangePointer accept any index and set a loop limit
        // of 0.
        CurrentPointerSpriteIndex = int.MaxValue;
        LastPointerSpriteIndex = int.MaxValue;
        CanCountLoopNumber = false;
        LoopNumber = 0;
        NextLoopNumberGameOver = 4;
        ResetTriggers();
        ChangePointer();
	}
	
	// Update is called once per frame
	void Update () {
        Rotate();
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Clears all four flags first, so only the quarter entered most recently counts as under
        // the pointer.
        ResetTriggers();        
        switch (other.tag)
        {
            case Tags.QUARTER_CIRCLE_YELLOW:
            IsOnYellow = true;
                break;
            case Tags.QUARTER_CIRCLE_RED:
            IsOnRed = true;
                break;
            case Tags.QUARTER_CIRCLE_BLUE:
            IsOnBlue = true;
                break;
            case Tags.QUARTER_CIRCLE_PURPLE:
            IsOnPurple = true;
                break;
        }
        // Every quarter entry counts once counting is enabled, whatever its colour.
        if(CanCountLoopNumber)
        {
            LoopNumber += 1;
        }
    }

    public void Stop()
    {
        rotationSpeed = 0.0f;
    }

    public void IncreaseRotationSpeed()
    {
        // Caps at maxRotationSpeed: with the defaults, 295 plus 10 gives 300, not 305.
        if ((rotationSpeed + speedIncrease) > maxRotationSpeed)
        {
            rotationSpeed = maxRotationSpeed;
        }
        else
        {
            rotationSpeed += speedIncrease;
        }
    }

    public void InvertRotation()
    {
        clockwiseRotation = !clockwiseRotation;
    }

    public void ChangePointer()
    {
        int pointerIndex = GenerateRandomPointerIndex();
        while (CurrentPointerSpriteIndex != int.MaxValue && pointerIndex == CurrentPointerSpriteIndex)
        {
            pointerIndex = GenerateRandomPointerIndex();
        }
        mySpriteRender.sprite = pointerSprites[pointerIndex];
        LastPointerSpriteIndex = (CurrentPointerSpriteIndex != int.MaxValue) ? CurrentPointerSpriteIndex : pointerIndex;
        CurrentPointerSpriteIndex = pointerIndex;
        int loopsToGameOver = CurrentPointerSpriteIndex - LastPointerSpriteIndex;
        // Adding 4 wraps the difference into 0 to 3 for four sprites: last 3 and current 1 gives
        // -2, then 2.
        if (loopsToGameOver < 0)
        {
            loopsToGameOver += 4;
        }
        // When rotating counterclockwise, distances 1 and 3 swap while 0 and 2 are kept; for
        // example, last 3 and current 0 gives 1 clockwise and 3 counterclockwise.
        if(clockwiseRotation == false)
        {
            switch (loopsToGameOver)
            {
                case 1: loopsToGameOver += 2;
                break;
                case 3: loopsToGameOver -= 2;
                break;
            }
        }
        NextLoopNumberGameOver = loopsToGameOver;
    }

    private void Rotate()
    {
        if(CanRotate)
        {
            // Negative z when clockwiseRotation is true, scaled by frame time so the speed is in
            // degrees per second.
            float rotation = rotationSpeed * Time.deltaTime * (clockwiseRotation ? -1 : 1);
            pointerTransform.Rotate(new Vector3(0, 0, rotation));
        }
    }

    public bool HasGameOverByLoopNumber()
    {
        // Strictly greater: with a limit of 2, the third entry without a correct tap ends the
        // round.
        return (LoopNumber > NextLoopNumberGameOver);
    }

    private void ResetTriggers()
    {
        IsOnYellow = false;
        IsOnRed = false;
        IsOnBlue = false;
        IsOnPurple = false;
    }

    private int GenerateRandomPointerIndex()
    {
        return UnityEngine.Random.Range(0, pointerSprites.Length);
    }
}
