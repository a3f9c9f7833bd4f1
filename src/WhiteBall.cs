/*
 * Drives the cue ball in a Unity pool game: aiming, charging and striking the shot, the two-player
 * turn and foul rules, and ball-in-hand placement after a foul. Force builds up shot strength.
 * Either FixedUpdate (desktop Fire1) or FixedUpdateShoot (public, used on mobile) applies it as
 * one off-centre impulse and clears the aim state. Update waits for the ball's rigidbody to sleep,
 * then settles whose turn it is, updates the UI and calls Aim to arm the next shot.
 * OnCollisionEnter judges the first contact of each shot. It shares static flags with OtherBalls
 * and reads ModeSelection to tell one-player from two-player games.
 */
using UnityEngine;

public class WhiteBall : MonoBehaviour
{
    public Transform cam;
    public GameObject camtop;

    public GameObject cue;
    public Transform cuehelp;
    public GameObject trigono;
    public Transform whitereset;
    /// <summary>
    /// Spin offsets read from the cue helper's local x and y at the moment of the shot; they shift
    /// where the force is applied on the ball.
    /// </summary>
    float cuex, cuey;
    /// <summary>
    /// Horizontal components of the camera's forward vector. FixedUpdate stores them so
    /// FixedUpdateShoot can use the last values seen on a physics step.
    /// </summary>
    float camx, camz;
    float torquex, torquez;
    [HideInInspector]
    public int cuestr;
    int cuestr1;
    /// <summary>
    /// Starts at 0.4, drops 0.02 for each Force step and returns to 0.4 in FixedUpdateShoot.
    /// </summary>
    public float strpos = 0.4f;
    /// <summary>
    /// Accumulated spin offsets set by CueAdjust, limited to -0.4..0.4 on x and -0.4..0.2 on y, and
    /// zeroed after each shot.
    /// </summary>
    float maxx, maxy;
    LineRenderer lineRender;
    /// <summary>
    /// True once Aim has armed a shot. It gates the shot, the aim line and the "ball at rest" turn
    /// logic in Update, which only runs while this is false.
    /// </summary>
    bool enable;
    /// <summary>
    /// A Fire1 press that Update saw on a frame with no physics step; the next step takes it.
    /// </summary>
    bool fire;
    public bool cueballhide;
    /// <summary>
    /// Set by Update from touch phases: true on a touch that begins, false on one that ends.
    /// </summary>
    public static bool touchondevice = true;
    public MouseOrbit currentposition;
    public bool resetball;
    public GUITexture cueballposition;

    public OtherBalls changeplayer;
    /// <summary>
    /// True while player one is to shoot. It is static, so it survives between instances and is
    /// read and flipped by the turn logic here.
    /// </summary>
    public static bool is_firstplayer = true;

    /// <summary>
    /// This flag and isgoodshootsound are always set together when the foul sound plays, so the
    /// sound plays at most once until Start or FixedUpdateShoot clears them.
    /// </summary>
    public static bool isfoulsound;
    public static bool isgoodshootsound;
    /// <summary>
    /// Whether the cue ball touched any object ball during the current shot. Update uses it to pass
    /// the turn when nothing was hit.
    /// </summary>
    private static bool iscollided = true;
    /// <summary>
    /// True from Aim until the first contact of a shot has been judged, so only that first contact
    /// counts for the foul rules.
    /// </summary>
    bool checkhitballfirst;

    /// <summary>
    /// this variable is used for playing audio in this class only
    /// </summary>
    public SoundManager _refSoundManager;
    public GamePlay_UIController _refGamePlay_UIController;
    [HideInInspector]
    public float cueTransfromX;
    Vector3 cuePreviousPos;

    private void Awake()
    {
       
        // Clears the static contact flag for a fresh scene, because static fields keep their
        // values between scene loads.
        iscollided = false;
        Debug.Log("Awake  :");
    }

    void Start()
    {
        // Fetches references by tag and type. The tag lookup also runs again in PlayAudioClip if
        // this reference is lost.
        _refSoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        _refGamePlay_UIController = FindObjectOfType<GamePlay_UIController>();

        currentposition = FindObjectOfType<MouseOrbit>();
        cuestr = 0;
        maxx = 0;
        maxy = 0;
        isfoulsound = false;
        isgoodshootsound = false;
        // In one-player games the turn and group indicators are hidden, and the two-player
        // branches below are skipped.
        if (ModeSelection.is_Oneplayer && _refGamePlay_UIController != null)
        {
            _refGamePlay_UIController.HidePlayerNumberTurn();
            _refGamePlay_UIController.DisableAllTypes();
        }
        lineRender = GetComponent<LineRenderer>();
        // The aim line and the reset marker start hidden until Aim arms the first shot or a foul
        // needs the marker.
        lineRender.enabled = false;
        enable = false;
        whitereset.renderer.enabled = false;
        cueballhide = false;
        Debug.Log("Start  :" + is_firstplayer);

    }

    /// <summary>
    /// Mobile counterpart of the shot in FixedUpdate. It uses the camx and camz last stored by
    /// FixedUpdate's mobile branch, and it also restores strpos and re-enables shooting in the
    /// menu.
    /// </summary>
    public void FixedUpdateShoot()
    {
        Debug.Log("	changeplayer.istriger=" + OtherBalls.istriger);
        isfoulsound = false;
        isgoodshootsound = false;
        enable = false;
        lineRender.enabled = false;
        cue.renderer.enabled = false;
        cuehelp.renderer.enabled = false;
        // Putting the cue back at local z 11.2 undoes the backward steps that Force applied while
        // charging.
        cue.transform.localPosition = new Vector3(0, 0, 11.2f);
        cueballhide = true;
        cuex = cuehelp.transform.localPosition.x;
        cuey = cuehelp.transform.localPosition.y;

        ClampResetMarker();

        // The force points along the cue helper's right axis, and its application point is offset
        // sideways at a right angle to the camera's view. For example, with camera forward (0.6,
        // 0, 0.8), cuex 0.2 and cuey -0.1 the offset is (0.16, -0.15, -0.12), which is
        // perpendicular to (0.6, 0.8) on the table plane.
        rigidbody.AddForceAtPosition(cuehelp.transform.right * cuestr, transform.position + new Vector3(cuex * camz, cuey * 1.5f, -cuex * camx));
        cuestr = 0;
        strpos = 0.4f;

        PlayAudioClip(2);
        maxx = 0;
        maxy = 0;
        // Shooting stays switched off in the menu until Update finds the ball at rest and sets it
        // true again.
        MenuBtns.shootdeactive = false;
    }

    void FixedUpdate()
    {

        // On desktop the shot is fired from the physics step, so force is added in step with the
        // physics simulation.
        if (!IsMobile())
        {
            // GetButtonDown is true only on the frame of the press, so the latched fire flag from
            // Update catches presses made on frames with no physics step. A press with zero
            // strength is ignored, but it is still consumed below.
            if ((fire || Input.GetButtonDown("Fire1")) && enable && cuestr > 0)
            {
                // Starts the bookkeeping for the new shot: no contact yet and no trigger seen by
                // OtherBalls.
                OtherBalls.istriger = false;
                iscollided = false;

                enable = false;
                lineRender.enabled = false;
                cue.renderer.enabled = false;
                cuehelp.renderer.enabled = false;
                cue.transform.localPosition = new Vector3(0, 0, 11.2f);
                cuex = cuehelp.transform.localPosition.x;
                cuey = cuehelp.transform.localPosition.y;
                // Read here rather than from an earlier frame, so the spin offset matches the
                // current camera direction.
                camx = cam.forward.x;
                camz = cam.forward.z;
                ClampResetMarker();

                rigidbody.AddForceAtPosition(cuehelp.transform.right * cuestr, transform.position + new Vector3(cuex * camz, cuey * 1.5f, -cuex * camx));
                cuestr = 0;
                PlayAudioClip(2);
                maxx = 0;
                maxy = 0;

            }
            // Clearing the latch after every step stops one press from firing twice.
            fire = false;
        }
        else
        {
            // On mobile the shot comes through FixedUpdateShoot, so this step only keeps the
            // camera direction up to date for it.
            camx = cam.forward.x;
            camz = cam.forward.z;
        }


    }
    void Update()
    {
        // Uses OR so a press stays latched until the next physics step clears it, even if several
        // frames pass before that step.
        fire |= Input.GetButtonDown("Fire1");
        cue.transform.Translate(cueTransfromX, 0, 0);

        // Every touch is checked, so when several touches change in one frame the last one checked
        // sets the flag.
        if (Input.touchCount > 0)
        {

            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    touchondevice = true;
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    touchondevice = false;
                }
            }
        }

        // The aim line is drawn only while a shot is armed and the camera is below height 6.
        if (cam.position.y < 6 && enable)
        {

            RaycastHit hit = new RaycastHit();
            // The ray leaves the ball along the camera direction tilted up by 0.35 and reaches at
            // most 100 units. The line is drawn to the hit point.
            Physics.Raycast(transform.position, cam.forward + new Vector3(0, 0.35f, 0), out hit, 100);
            lineRender.enabled = true;
            lineRender.SetPosition(0, this.gameObject.transform.position);
            lineRender.SetPosition(1, hit.point);
        }
        else
        {
            lineRender.enabled = false;
        }

        // Runs once per shot: when the ball is at rest with no shot armed. Aim at the end sets
        // enable, so this block does not run again until the next shot.
        if (rigidbody.IsSleeping() && !enable)
        {
            ClampResetMarker();
            if (!ModeSelection.is_Oneplayer)
            {
                // A shot that touched no object ball, once groups are assigned, gives the turn to
                // the other player.
                if (iscollided == false)
                {
                    if (OtherBalls.first_time_ball_inpocket)
                    {
                        if (is_firstplayer)
                        {
                            is_firstplayer = false;
                            Debug.Log("On not  Collision is_firstplayer = " + is_firstplayer);
                        }
                        else
                        {
                            is_firstplayer = true;
                            Debug.Log("On not Collision is_firstplayer = " + is_firstplayer);
                        }
                    }
                }
                // Player one owns solids when OtherBalls.is_solid is true and player two owns the
                // other group, so the two branches pick opposite messages for the same flag.
                if (is_firstplayer)
                {
                    // A count of 7 for the shooter's group leads to the eight-ball notice in place
                    // of the group notice.
                    if (OtherBalls.counter1 == 7)
                    {
                        if (_refGamePlay_UIController != null)
                        {
                            _refGamePlay_UIController.DisplayPlayerNumberTurn(1);
                            _refGamePlay_UIController.LastBall_8_Ball();
                        }
                    }
                    else
                    {
                        if (_refGamePlay_UIController != null)
                            _refGamePlay_UIController.DisplayPlayerNumberTurn(1);
                        // Group messages are shown only after the first pocketed ball has assigned
                        // the groups.
                        if (OtherBalls.first_time_ball_inpocket)
                        {
                            Debug.Log("is_solid" + OtherBalls.is_solid);
                            if (OtherBalls.is_solid)
                            {
                                if (_refGamePlay_UIController != null)
                                    _refGamePlay_UIController.YouAreFullBalls();
                            }
                            else
                            {
                                if (_refGamePlay_UIController != null)
                                    _refGamePlay_UIController.YouAreStrippedBalls();

                            }
                        }
                    }
                }
                else
                {
                    if (OtherBalls.counter2 == 7)
                    {
                        if (_refGamePlay_UIController != null)
                        {
                            _refGamePlay_UIController.DisplayPlayerNumberTurn(2);
                            _refGamePlay_UIController.LastBall_8_Ball();
                        }
                    }
                    else
                    {
                        if (_refGamePlay_UIController != null)
                            _refGamePlay_UIController.DisplayPlayerNumberTurn(2);
                        if (OtherBalls.first_time_ball_inpocket)
                        {
                            Debug.Log("is_solid" + OtherBalls.is_solid);
                            // Player two's group is the inverse of is_solid: false means player
                            // two has solids.
                            if (OtherBalls.is_solid == false)
                            {
                                if (_refGamePlay_UIController != null)
                                    _refGamePlay_UIController.YouAreFullBalls();
                            }
                            else
                            {
                                if (_refGamePlay_UIController != null)
                                    _refGamePlay_UIController.YouAreStrippedBalls();
                            }
                        }
                    }
                }
            }
            // Arms the next shot. It runs after the turn decision so that the cue shows for
            // whoever is now to shoot.
            Aim();
            MenuBtns.shootdeactive = true;
            // Arms the first-contact rule in OnCollisionEnter and the first-pocket flip in
            // OtherBalls for the coming shot.
            checkhitballfirst = true;
            iscollided = false;
            OtherBalls.istriger = false;
            Debug.Log("is_firstplayer" + is_firstplayer);

        }
    }

    /// <summary>
    /// Plays contact sounds in every mode, then in two-player games judges the first contact of the
    /// shot and decides the turn and any foul.
    /// </summary>
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "ball_solid" || other.gameObject.tag == "ball_strip" || other.gameObject.tag == "8ball")
        {
            PlayAudioClip(1);
        }
        if (other.gameObject.name == "borders")
        {
            PlayAudioClip(4);
        }
        if (!ModeSelection.is_Oneplayer)
        {
            if (other.gameObject.tag == "ball_solid" || other.gameObject.tag == "ball_strip" || other.gameObject.tag == "8ball")
            {
                // Any contact with an object ball counts, not only the first, so Update will not
                // pass the turn for a missed shot.
                iscollided = true;
            }
            // Before groups exist, the first collision of the shot of any kind (no tag is checked
            // here) passes the turn. checkhitballfirst makes sure only one collision does it.
            if (OtherBalls.first_time_ball_inpocket == false && checkhitballfirst)
            {
                checkhitballfirst = false;
                if (is_firstplayer)
                {
                    is_firstplayer = false;
                    Debug.Log("On Collision is_firstplayer = " + is_firstplayer);
                }
                else
                {
                    is_firstplayer = true;
                    Debug.Log("On Collision is_firstplayer = " + is_firstplayer);
                }
            }
            else
            {
                // With groups assigned, the first contact always hands the turn to the other
                // player. Hitting the opponent's group first, or the eight ball before the
                // shooter's count reaches 7, is also a foul: the foul sound plays and ball in hand
                // starts.
                if (is_firstplayer)
                {
                    if (OtherBalls.is_solid)
                    {
                        if (other.gameObject.tag == "ball_solid" && checkhitballfirst)
                        {
                            checkhitballfirst = false;
                            is_firstplayer = false;

                            Debug.Log("player 1 OK ball" + is_firstplayer);
                            Debug.Log("ball_solid");
                        }
                        if (other.gameObject.tag == "ball_strip" && checkhitballfirst)
                        {



                            Debug.Log("ball_strip");
                            checkhitballfirst = false;
                            is_firstplayer = false;
                            if (!isgoodshootsound && !isfoulsound)
                            {

                                PlayAudioClip(5);
                                isgoodshootsound = true;
                                isfoulsound = true;

                            }
                            Debug.Log("player 1 foul" + is_firstplayer);
                            WhiteReset();
                        }
                        // The eight ball is a legal first contact only when player one's count is
                        // 7. At any other count it is treated as a foul.
                        if (other.gameObject.tag == "8ball" && checkhitballfirst)// its last ball
                        {
                            Debug.Log("8ball");
                            checkhitballfirst = false;
                            is_firstplayer = false;
                            if (OtherBalls.counter1 != 7)
                            {
                                if (!isgoodshootsound && !isfoulsound)
                                {
                                    PlayAudioClip(5);
                                    isgoodshootsound = true;
                                    isfoulsound = true;
                                }
                                Debug.Log("player 1 foul" + is_firstplayer);
                                WhiteReset();
                            }


                        }

                    }
                    else
                    {
                        // Player one on stripes: a solid hit first is a foul.
                        if (other.gameObject.tag == "ball_solid" && checkhitballfirst)
                        {
                            checkhitballfirst = false;
                            is_firstplayer = false;

                            Debug.Log("player 1 Foul" + is_firstplayer);
                            if (!isgoodshootsound && !isfoulsound)
                            {

                                PlayAudioClip(5);
                                isgoodshootsound = true;
                                isfoulsound = true;
                            }
                            Debug.Log("ball_solid");
                            WhiteReset();


                        }
                        if (other.gameObject.tag == "ball_strip" && checkhitballfirst)
                        {



                            Debug.Log("ball_strip");
                            is_firstplayer = false;
                            checkhitballfirst = false;
                            Debug.Log("player 1 OK ball" + is_firstplayer);
                        }
                        if (other.gameObject.tag == "8ball" && checkhitballfirst)// its last ball
                        {
                            Debug.Log("8ball");
                            checkhitballfirst = false;
                            is_firstplayer = false;
                            if (OtherBalls.counter1 != 7)
                            {
                                if (!isgoodshootsound && !isfoulsound)
                                {

                                    PlayAudioClip(5);
                                    isgoodshootsound = true;
                                    isfoulsound = true;
                                }
                                Debug.Log("player 1 foul" + is_firstplayer);
                                WhiteReset();
                            }


                        }

                    }
                }
                else
                {
                    // Player two mirrors player one: their group is solids when is_solid is false,
                    // and their eight-ball check uses counter2.
                    if (OtherBalls.is_solid == false)
                    {
                        if (other.gameObject.tag == "ball_solid" && checkhitballfirst)
                        {
                            checkhitballfirst = false;
                            is_firstplayer = true;
                            Debug.Log("player 2 OK ball" + is_firstplayer);
                            Debug.Log("ball_solid");
                        }
                        if (other.gameObject.tag == "ball_strip" && checkhitballfirst)
                        {



                            Debug.Log("ball_strip");
                            checkhitballfirst = false;
                            is_firstplayer = true;
                            if (!isgoodshootsound && !isfoulsound)
                            {

                                PlayAudioClip(5);
                                isgoodshootsound = true;
                                isfoulsound = true;
                            }
                            Debug.Log("player 2 foul" + is_firstplayer);
                            WhiteReset();
                        }
                        if (other.gameObject.tag == "8ball" && checkhitballfirst)// its last ball
                        {
                            if (Application.platform != RuntimePlatform.IPhonePlayer)
                            {
                                Debug.Log("8ball");
                            }
                            checkhitballfirst = false;
                            is_firstplayer = true;
                            if (OtherBalls.counter2 != 7)
                            {
                                if (!isgoodshootsound && !isfoulsound)
                                {


                                    PlayAudioClip(5);
                                    isgoodshootsound = true;
                                    isfoulsound = true;
                                }
                                Debug.Log("player 2 foul" + is_firstplayer);
                                WhiteReset();
                            }

                        }
                    }
                    else
                    {

                        if (other.gameObject.tag == "ball_solid" && checkhitballfirst)
                        {
                            checkhitballfirst = false;
                            is_firstplayer = true;
                            if (!isgoodshootsound && !isfoulsound)
                            {

                                PlayAudioClip(5);
                                isgoodshootsound = true;
                                isfoulsound = true;
                            }
                            if (Application.platform != RuntimePlatform.IPhonePlayer)
                            {
                                Debug.Log("player 2 foul " + is_firstplayer);
                            }
                            if (Application.platform != RuntimePlatform.IPhonePlayer)
                            {
                                Debug.Log("ball_solid");
                            }

                            WhiteReset();
                        }
                        if (other.gameObject.tag == "ball_strip" && checkhitballfirst)
                        {

                            if (Application.platform != RuntimePlatform.IPhonePlayer)
                            {
                                Debug.Log("ball_strip");
                            }
                            checkhitballfirst = false;
                            is_firstplayer = true;
                            if (Application.platform != RuntimePlatform.IPhonePlayer)
                            {
                                Debug.Log("player 2 OK ball" + is_firstplayer);
                            }
                        }
                        if (other.gameObject.tag == "8ball" && checkhitballfirst)// its last ball
                        {
                            if (Application.platform != RuntimePlatform.IPhonePlayer)
                            {
                                Debug.Log("8ball");
                            }
                            checkhitballfirst = false;
                            is_firstplayer = true;
                            if (OtherBalls.counter2 != 7)
                            {
                                if (!isgoodshootsound && !isfoulsound)
                                {

                                    PlayAudioClip(5);
                                    isgoodshootsound = true;
                                    isfoulsound = true;
                                }
                                Debug.Log("player 2 foul" + is_firstplayer);
                                WhiteReset();
                            }

                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Entering the trigger named abyss or room means the ball left play, so ball in hand starts.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "abyss")
        {
            WhiteReset();
            Debug.Log("white ball");
        }
        if (other.gameObject.name == "room")
        {
            WhiteReset();
            Debug.Log("white ball");
        }
        // Any trigger, including ones not named above, gives the ball a downward push of 100.
        rigidbody.AddForce(new Vector3(0, -100, 0));
    }

    /// <summary>
    /// Keeps the reset marker inside the area x -11.6..17 and z -16.2..-2.4, and leaves its height
    /// unchanged.
    /// </summary>
    void ClampResetMarker()
    {
        Vector3 clampresetx = whitereset.position;

        whitereset.position = new Vector3(Mathf.Clamp(whitereset.position.x, -11.6f, 17), clampresetx.y, Mathf.Clamp(whitereset.position.z, -16.2f, -2.4f));
    }
    /// <summary>
    /// Ball in hand. Each call either moves the marker and the ball by the mouse axes, or releases
    /// the ball when Fire1 is pressed down this frame. On desktop, for example, a Mouse X of 0.5
    /// moves both 0.5 along x before clamping.
    /// </summary>
    public void WhiteReset()
    {
        if (!IsMobile())
        {
            resetball = true;
            PlayAudioClip(3);
            rigidbody.angularVelocity = new Vector3(0, 0, 0);

            whitereset.renderer.enabled = true;

            cue.renderer.enabled = false;
            cuehelp.renderer.enabled = false;


            // The body always ends in return, so it runs at most once per call. The lines after
            // the loop run only on a call where Fire1 was just pressed.
            while (!Input.GetButtonDown("Fire1"))
            {
                camtop.camera.rect = new Rect(0, 0, 1, 1);
                whitereset.position += new Vector3(Input.GetAxis("Mouse X"), 0, Input.GetAxis("Mouse Y"));
                Vector3 clampx = whitereset.position;
                // Same box as ClampResetMarker. The height is kept as it is.
                whitereset.position = new Vector3(Mathf.Clamp(whitereset.position.x, -11.6f, 17), clampx.y, Mathf.Clamp(whitereset.position.z, -16.2f, -2.4f));

                // The ball follows the marker, and both velocities are zeroed so the physics
                // engine does not carry the ball away while it is being placed.
                transform.position = whitereset.position;
                rigidbody.velocity = new Vector3(0, 0, 0);
                rigidbody.angularVelocity = new Vector3(0, 0, 0);
                DisplayBallInHandPopUp();
                // Restarting the timer on each call makes the foul pop-up appear 0.8 s after the
                // last call, rather than once for every call.
                CancelInvoke("DisplayFoulPopUp");
                Invoke("DisplayFoulPopUp", 0.8f);
                return;
            }
            // Releasing: the ball is left where the marker put it, with no motion, and the cue
            // shows again.
            rigidbody.velocity = new Vector3(0, 0, 0);
            rigidbody.angularVelocity = new Vector3(0, 0, 0);
            whitereset.renderer.enabled = false;
            cue.renderer.enabled = true;
            cuehelp.renderer.enabled = true;
        }
        else
        {
            resetball = true;
            PlayAudioClip(3);
            rigidbody.angularVelocity = new Vector3(0, 0, 0);

            whitereset.renderer.enabled = true;

            cue.renderer.enabled = false;
            cuehelp.renderer.enabled = false;

            // Forcing the flag true means the loop body runs on this call no matter what touch
            // state was seen before.
            touchondevice = true;
            while (touchondevice)
            {
                camtop.camera.rect = new Rect(0, 0, 1, 1);
                whitereset.position += new Vector3(Input.GetAxis("Mouse X"), 0, Input.GetAxis("Mouse Y"));
                Vector3 clampx = whitereset.position;
                whitereset.position = new Vector3(Mathf.Clamp(whitereset.position.x, -11.6f, 17), clampx.y, Mathf.Clamp(whitereset.position.z, -16.2f, -2.4f));

                transform.position = whitereset.position;
                rigidbody.velocity = new Vector3(0, 0, 0);
                rigidbody.angularVelocity = new Vector3(0, 0, 0);
                DisplayBallInHandPopUp();
                CancelInvoke("DisplayFoulPopUp");
                Invoke("DisplayFoulPopUp", 0.8f);
                return;
            }
            rigidbody.velocity = new Vector3(0, 0, 0);
            rigidbody.angularVelocity = new Vector3(0, 0, 0);
            whitereset.renderer.enabled = false;
            cue.renderer.enabled = true;
            cuehelp.renderer.enabled = true;

        }
    }
    /// <summary>
    /// Turns accumulated mouse movement into spin by moving the cue helper inside the cue-ball face
    /// and turning it slightly.
    /// </summary>
    void CueAdjust()
    {
        // Each call adds this frame's mouse delta, so the offset builds up over frames and stops
        // at the limits. For example, 0.3 plus a delta of 0.2 gives 0.4.
        maxx = Mathf.Clamp(maxx + Input.GetAxis("Mouse X"), -0.4f, 0.4f);
        maxy = Mathf.Clamp(maxy + Input.GetAxis("Mouse Y"), -0.4f, 0.2f);


        cuehelp.transform.localPosition = new Vector3(maxx, maxy, (cuehelp.transform.localPosition.z));

        cuehelp.localPosition = new Vector3(maxx, maxy, (cuehelp.localPosition.z));
        // The helper's yaw grows with the horizontal offset: 0.708 + maxx * 0.5, so maxx 0.4 gives
        // 0.908.
        cuehelp.localRotation = Quaternion.Euler(cuehelp.localRotation.x, 0.708f + (maxx * 0.5f), cuehelp.localRotation.z);

    }
    /// <summary>
    /// Readies the next shot: shows the cue, centres the cue helper and sets enable, which lets
    /// FixedUpdate fire and Update draw the aim line.
    /// </summary>
    void Aim()
    {

        if (cueballhide && currentposition != null)
        {
            // Runs only after a mobile shot, because cueballhide is set only in FixedUpdateShoot.
            currentposition.BallPositoin();
        }

        // Turns the ball to the camera's yaw so that the cue, its child, points where the player
        // is looking.
        transform.eulerAngles = new Vector3(0, cam.eulerAngles.y, 0);

        cue.renderer.enabled = true;
        cuehelp.renderer.enabled = true;

        // Zero x and y mean no spin. The yaw of 270 sets the helper's right axis, which
        // FixedUpdate uses as the shot direction.
        cuehelp.localPosition = new Vector3(0, 0, 11.2f);

        cuehelp.localEulerAngles = new Vector3(0, 270, 0);
        enable = true;
    }
    /// <summary>
    /// Starts a new rack: clears the shared score and group state in OtherBalls, puts player one on
    /// turn with solids, moves the balls found by the names 1 to 15 back into the rack, and places
    /// the cue ball.
    /// </summary>
    public void Restart()
    {
        OtherBalls.first_time_ball_inpocket = false;
        if (_refGamePlay_UIController != null)
            _refGamePlay_UIController. DisableAllTypes();
        is_firstplayer = true;
        OtherBalls.is_solid = true;
        OtherBalls.counter1 = 0;
        OtherBalls.counter2 = 0;
        OtherBalls.practicemodeCounter = 0;
        cue.renderer.enabled = false;
        cuehelp.renderer.enabled = false;

        // Rack positions: the rows move along x from 6.5 to 10 and hold one to five balls each,
        // 1.7 units high.
        GameObject.Find("1").transform.position = new Vector3(6.5f, 1.7f, -9.2f);
        GameObject.Find("2").transform.position = new Vector3(7.3f, 1.7f, -9.7f);
        GameObject.Find("3").transform.position = new Vector3(7.3f, 1.7f, -8.7f);
        GameObject.Find("4").transform.position = new Vector3(8.2f, 1.7f, -10.2f);
        GameObject.Find("5").transform.position = new Vector3(8.2f, 1.7f, -9.2f);
        GameObject.Find("6").transform.position = new Vector3(8.2f, 1.7f, -8.2f);
        GameObject.Find("7").transform.position = new Vector3(9.1f, 1.7f, -10.7f);
        GameObject.Find("8").transform.position = new Vector3(9.1f, 1.7f, -9.7f);
        GameObject.Find("9").transform.position = new Vector3(9.1f, 1.7f, -8.7f);
        GameObject.Find("10").transform.position = new Vector3(9f, 1.7f, -7.7f);
        GameObject.Find("11").transform.position = new Vector3(10f, 1.7f, -11.2f);
        GameObject.Find("12").transform.position = new Vector3(10f, 1.7f, -10.2f);
        GameObject.Find("13").transform.position = new Vector3(10f, 1.7f, -9.2f);
        GameObject.Find("14").transform.position = new Vector3(10f, 1.7f, -8.2f);
        GameObject.Find("15").transform.position = new Vector3(10f, 1.7f, -7.2f);

        trigono.animation.Play();

        rigidbody.velocity = new Vector3(0, 0, 0);
        rigidbody.angularVelocity = new Vector3(0, 0, 0);
        // The cue ball is placed at height 4.5, above the balls' 1.7, so it drops onto the table.
        transform.position = new Vector3(-7.9f, 4.5f, -9.2f);


        if (_refGamePlay_UIController != null)
            _refGamePlay_UIController.ResetAllBallsVisible();

        cue.renderer.enabled = true;
        cuehelp.renderer.enabled = true;
    }
    /// <summary>
    /// Each call adds 500 to the strength and pulls the cue back 0.2 until the strength reaches
    /// 4000. From 0 that takes eight calls: 500, 1000, ... 4000.
    /// </summary>
    public void Force()
    {
        if (cuestr < 4000)
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                Debug.Log("strpos1" + strpos);
            }
            strpos = strpos - 0.02f;
            cuestr = cuestr + 500;



            cue.transform.Translate(-0.2f, 0, 0);
        }
    }
    /// <summary>
    /// Android and iPhone count as mobile. That choice selects the shot path and the ball-in-hand
    /// loop used.
    /// </summary>
    bool IsMobile()
    {

        return (Application.platform == RuntimePlatform.Android) ||
                (Application.platform == RuntimePlatform.IPhonePlayer);
    }
    /// <summary>
    /// Puts time back to normal speed before showing the winner, in case the game was paused or
    /// slowed.
    /// </summary>
    public void GameOverShow(int playerWiningsStatus)
    {

        Time.timeScale = 1.0f;
        _refGamePlay_UIController.WiningPlayerStatus(playerWiningsStatus);

    }
    /// <summary>
    /// Shows the foul pop-up and brings the cue back 0.1 s later. Restarting that timer avoids
    /// stacking repeated calls.
    /// </summary>
    void DisplayFoulPopUp()
    {
        if (_refGamePlay_UIController != null)
            _refGamePlay_UIController.FoulPopUp();

        CancelInvoke("EnableCueRenderer");
        Invoke("EnableCueRenderer", 0.1f);
    }

    void DisplayBallInHandPopUp()
    {
        if (_refGamePlay_UIController != null)
            _refGamePlay_UIController.BallInHandPopUp();
    }

    void EnableCueRenderer()
    {
        cue.renderer.enabled = true;
    }
    /// <summary>
    /// Maps a sound code to a SoundManager method called through SendMessage. Codes outside 1 to 6
    /// play nothing.
    /// </summary>
    void PlayAudioClip(int sound)
    {
        // Looks the manager up again if the reference is lost, so a sound can still play after
        // that.
        if (_refSoundManager == null)
        {
            _refSoundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();

        }

        if (_refSoundManager != null)
        {
            if (sound == 1)//ball hit
            {
                _refSoundManager.SendMessage("BallHitClip");
            }
            if (sound == 2)// cue hit
            {
                _refSoundManager.SendMessage("CueHitClip");
            }
            if (sound == 3)// in ball  pocket
            {
                _refSoundManager.SendMessage("BallPocketClip");
            }
            if (sound == 4)//borders
            {
                _refSoundManager.SendMessage("BorderSoundClip");
            }
            if (sound == 5)//foul shot, white ball goes in pocket
            {
                _refSoundManager.SendMessage("FoulSoundClip");
            }
            if (sound == 6)
            {
                _refSoundManager.SendMessage("GoodShortClip");
            }
        }
    }

}
