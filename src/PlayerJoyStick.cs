/*
 * Moves and turns the player from an on-screen GUITexture joystick on touch input. Update picks up
 * a touch that hits the texture and tracks it by fingerId. While that touch stays in the left
 * quarter of the screen, moveJoyStick clamps the knob and chooses the speed and clip, and
 * movePlayerWithRotation turns and moves the CharacterController. Lifting every finger, or leaving
 * the left quarter, resets the knob and plays an idle clip. Nothing runs while
 * StaticVariables.game_Pause is set, and isTouchPressed is kept equal to isJoyStickTouched.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour
{
    public Transform player;
    CharacterController controller;
    public GameObject MainCamera;
    bool isMovingBackWard;
    float speed = 1;
    public float playerSpeed = 0.5f, maxJoyDelta = 0.05f;
    /// <summary>
    /// The knob's home position. It is compared directly with touch positions given as fractions of
    /// the screen width and height.
    /// </summary>
    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    Transform joyTrans;
    /// <summary>
    /// The fingerId of the touch currently holding the joystick, or -1 when no touch is tracked.
    /// </summary>
    int touchToWatch = -1;
    public bool isJoyStickTouched;
    /// <summary>
    /// Index of the next idle clip. It starts at 2, and runIdleAnim then alternates it between 1
    /// and 2.
    /// </summary>
    int animIndex = 2;
    float distanceSpeed;
    string[] AnimationClipsIdle;
    string[] AnimationClipsWalk;
    AudioScript mAudioScript;

    public bool isWallAppear;
    // Use this for initialization
    void Start()
    {
        player.animation["run"].speed = 1.5f;
        player.animation["Run 2"].speed = 1.5f;
        player.animation["walk"].speed = 1.5f;
        player.animation["walk2"].speed = 1.5f;

        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        controller = player.gameObject.GetComponent<CharacterController>();

        AnimationClipsIdle = new string[] { "idle", "idle", "idle" };
        AnimationClipsWalk = new string[] { "walk", "run", "walk" };
        controller = player.GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!StaticVariables.game_Pause)
        {
            // A new touch is looked for only while none is held, and the first touch inside the
            // texture wins.
            if (Input.touchCount > 0 && !isJoyStickTouched)
            {
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (guiTexture != null)
                    {
                        if (this.guiTexture.HitTest(Input.GetTouch(i).position))
                        {
                            isJoyStickTouched = true;
                            StaticVariables.isTouchPressed = true;
                            touchToWatch = Input.GetTouch(i).fingerId;
                            break;
                        }
                    }
                }
            }
            else if (Input.touchCount == 0 && isJoyStickTouched)
            {
                isJoyStickTouched = false;
                StaticVariables.isTouchPressed = false;
                joyTrans.position = joystickOrigionalpos;
                touchToWatch = -1;
                runIdleAnim();
            }
            if (isJoyStickTouched && Input.touchCount > 0)
            {
                // Movement is accepted only while the tracked touch stays in the left quarter of the
                // screen; otherwise the joystick resets.
                if (watchedTouch().position.x < Screen.width / 4)
                {
                    joyTrans.position = moveJoyStick();
                    movePlayerWithRotation();
                }
                else
                {
                    isJoyStickTouched = false;
                    StaticVariables.isTouchPressed = false;
                    joyTrans.position = joystickOrigionalpos;
                    touchToWatch = -1;
                    runIdleAnim();
                }
            }
        }
    }
    Vector3 moveJoyStick()
    {
        // For example, with home at (0.1, 0.1) and a touch at fraction (0.2, 0.1), the offset 0.1
        // is clamped to maxJoyDelta 0.05, which puts the knob at (0.15, 0.1).
        float newX = watchedTouch().position.x / Screen.width,
              newY = watchedTouch().position.y / Screen.height;
        Vector3 newPos = Vector3.ClampMagnitude(new Vector3(newX - joystickOrigionalpos.x,
                                                newY - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
        // Screen up maps to negative x and screen right to z. movePlayerWithRotation reads z as
        // the turn and x as forward.
        joyDelta = new Vector3(-1 * (newPos.y - joystickOrigionalpos.y), 0,
                                        newPos.x - joystickOrigionalpos.x);

        distanceSpeed = Vector3.Distance(newPos, joystickOrigionalpos);
        // Reads the knob position from before this frame's update, because the new position is
        // assigned only after this method returns.
        if (joyTrans.position.y < 0.11)
        {
            isMovingBackWard = true;
        }
        else
        {
            isMovingBackWard = false;
        }
        // Speed bands by knob distance: under 0.04, or moving backward, gives speed 3 with clip 2;
        // 0.04 to 0.07 gives speed 2 with walk; above 0.07 gives speed 3 with run.
        if (distanceSpeed < 0.04 || isMovingBackWard)
        {
            speed = 3;
            runWalkAnim(2);
        }
        else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
        {
            speed = 2;
            runWalkAnim(0);
        }
        else if (distanceSpeed > 0.07)
        {
            speed = 3;
            runWalkAnim(1);
        }
        return newPos;
    }

    /// <summary>
    /// Touch indexes shift when an earlier touch lifts, so the tracked finger is found by its
    /// fingerId; once it is gone, the first touch stands in for it.
    /// </summary>
    Touch watchedTouch()
    {
        foreach (Touch touch in Input.touches)
        {
            if (touch.fingerId == touchToWatch)
            {
                return touch;
            }
        }
        return Input.GetTouch(0);
    }

    public void runIdleAnim()
    {
        // Plays the clip at animIndex, then steps the index so that successive calls alternate
        // between indices 2 and 1.
        player.animation.Play(AnimationClipsIdle[animIndex]);
        animIndex++;
        if (animIndex > 2)
        {
            animIndex = 1;
        }
    }

    public void runWalkAnim(int animIndexX)
    {
        player.animation.Play(AnimationClipsWalk[animIndexX]);
    }

    public void movePlayerWithRotation()
    {
        // For example, dragging straight up by 0.05 gives joyDelta.x = -0.05, and the extra -1
        // turns that into forward motion. With the default playerSpeed 0.5, speed 3 and deltaTime
        // 0.02, that is 0.05 × 0.5 × 0.02 × 30 = 0.015 units for the frame.
        player.Rotate(player.up * joyDelta.z * speed*15);
        controller.Move((player.forward * joyDelta.x - player.right * joyDelta.z) * playerSpeed * Time.deltaTime * -1*speed*10);
    }
}
