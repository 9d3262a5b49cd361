/*
 * Drives the player from a GUITexture joystick. It uses touch input on Android and iPhone and
 * mouse input on other platforms. On touch platforms the held state is rebuilt each frame from
 * touches that hit the texture, and the saved touch position is what moveJoyStick reads.
 * Elsewhere, a press inside the texture starts the joystick and a release stops it. The
 * left-quarter test reads Input.mousePosition on both paths. movePlayerWithRotation turns the
 * player and moves it forward, or backward when the knob sits low.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerJoyStickMouse : MonoBehaviour
{
    public Transform player;
    public bool isMovingBackWard;
    public GameObject playerObj;
    public GameObject MainCamera;
    float speed = 1;
    public float playerSpeed = 0.5f, maxJoyDelta = 0.05f;
    Vector3 joystickOrigionalpos;
    Vector3 joyDelta;
    Transform joyTrans;
    public bool isJoyStickTouched;
    /// <summary>
    /// Public, and starts at 1, so the first idle clip played uses index 1.
    /// </summary>
    public int animIndex = 1;
    float distanceSpeed;
    public string[] AnimationClipsIdle;
    public string[] AnimationClipsWalk;
    public string jumpAnimation;
    Vector3 TouchPosition;
    CharacterController controller;
    int fingerId;
    AudioScript mAudioScript;
    // Use this for initialization
    void Start()
    {
        joyTrans = transform;
        joystickOrigionalpos = transform.position;
        controller = player.gameObject.GetComponent<CharacterController>();

        // These assignments replace any Inspector values for the clip arrays and jumpAnimation.
        AnimationClipsIdle = new string[] { "idle", "idle", "idle" };
        AnimationClipsWalk = new string[] { "walk", "run", "walk2" };
        jumpAnimation = "Jump";
        // Start needs an object named HudCamera that carries AudioScript.
        mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        controller = player.GetComponent<CharacterController>();
    }

    void Update()
    {
        #region Android
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            
            // Cleared every frame and set again only if some touch is inside the texture this
            // frame, so dragging a finger off the texture drops the joystick.
            isJoyStickTouched = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                    if (guiTexture != null)
                    {
                        // Only the first touch that hits is recorded. Its position and fingerId
                        // feed moveJoyStick and the end check below.
                        if (this.guiTexture.HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
                        {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;
                        }
                    }
                    // An Ended touch with the recorded fingerId resets the knob, clears fingerId
                    // and plays an idle clip.
                    if (Input.GetTouch(i).phase == TouchPhase.Ended)
                    {
                        
                        if (Input.GetTouch(i).fingerId == fingerId)
                        {
                            isJoyStickTouched = false;
                            joyTrans.position = joystickOrigionalpos;
                            fingerId = -1;
                            runIdleAnim();
                        }
                    }
                
            }
        }
        #endregion

        #region Windows
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                if (guiTexture != null && this.guiTexture.HitTest(Input.mousePosition))
                {
                    print("Joystick Touch");
                    isJoyStickTouched = true;
                    StaticVariables.isTouchPressed = true;
                }
            }

            else if (Input.GetMouseButtonUp(0))
            {
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                StaticVariables.isTouchPressed = false;
                print("Joystick Touch Not");
                runIdleAnim();
            }
        }
        #endregion

        if (isJoyStickTouched)
        {
            // Leaving the left quarter resets the knob and plays an idle clip, but leaves
            // isTouchPressed as it was.
            if (Input.mousePosition.x < Screen.width / 4)
            {
              
                joyTrans.position = moveJoyStick();
                movePlayerWithRotation();
                
                    }
                    else
                    {
                       isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        runIdleAnim();
                    }
            
        }
    }
    Vector3 moveJoyStick()
    {
        float newX = Input.mousePosition.x / Screen.width,
              newY = Input.mousePosition.y / Screen.height;
        // On touch platforms, the recorded touch position replaces the mouse position.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            newX = TouchPosition.x / Screen.width;
            newY = TouchPosition.y / Screen.height;
        }
        Vector3 newPos = Vector3.ClampMagnitude(new Vector3(newX - joystickOrigionalpos.x,
                                                newY - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
        joyDelta = new Vector3(-1 * (newPos.y - joystickOrigionalpos.y), 0,
                                        newPos.x - joystickOrigionalpos.x);
        distanceSpeed = Vector3.Distance(newPos, joystickOrigionalpos);

        // The knob position from the previous frame decides the direction: a y below 0.11 switches
        // movePlayerWithRotation to backward movement.
        if (joyTrans.position.y < 0.11)
        {
            isMovingBackWard = true;
        }
        else
        {
            isMovingBackWard = false;
        }
        // The bands match PlayerJoyStick but with slower speeds: 2 under 0.04 or backward, 1.5
        // from 0.04 to 0.07, and 3 above 0.07.
        if (distanceSpeed < 0.04 || isMovingBackWard)
        {
            speed = 2.0f;
            runWalkAnim(2);
        }
        else if (distanceSpeed >= 0.04 && distanceSpeed <= 0.07)
        {
            speed = 1.5f;
            runWalkAnim(0);
        }
        else if (distanceSpeed > 0.07 )
        {
            speed=3;
            runWalkAnim(1);
        }
        return newPos;
    }

    public void runIdleAnim()
    {
        // Alternates the idle index between 1 and 2, so index 0 of the idle array is not reached
        // from the default start.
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
        // The turn rate here is speed × 10. Backward movement ignores both speed and playerSpeed
        // and moves 10 units per second. Forward movement is speed × playerSpeed per second
        // whatever the knob's height, for example 1.5 × 0.5 = 0.75 in the walk band.
        player.Rotate(player.up * joyDelta.z * speed*10);
        if(isMovingBackWard)
        controller.Move(player.TransformDirection(Vector3.forward *Time.deltaTime*10*-1));
        else
        controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed*speed));
    }
}
