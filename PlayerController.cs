/*
 * A first-person controller with three input paths: keyboard and mouse, a twin-zone Android touch
 * layout, and a one-touch mode where the player holds a finger still to focus and then tap-walks.
 * CheckControll reads the saved control type and sets the OneTouch, Gyro and Android flags. Update
 * then uses those flags to pick which Perform method runs each frame. The movement paths fill
 * moveDirection, and Update clamps it and passes it to the CharacterController. HeadBobbing
 * rewrites camPos, and each path copies camPos onto PC_Pivot. Awake captures camPos before Start
 * looks up the pivot again by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {
    /// <summary>
    /// Scales dTouch in RotateCamera for both yaw and pitch.
    /// </summary>
    [Range(0f, 1f)]
    public float sens = 0.1f;
    public float LengthOfTheVector;
    /// <summary>
    /// Pitch of PC_Pivot in degrees, clamped to 0–150 by RotateCamera.
    /// </summary>
    public float Angle = 45f;
    public bool Gyro;
    public bool OneTouch;
    public bool Android;
    public bool DebugMode;
    Camera PlayerCamera;
    /// <summary>
    /// Local position of the camera pivot. It is taken in Awake, rewritten by HeadBobbing and
    /// applied to PC_Pivot by every movement path.
    /// </summary>
    Vector3 camPos;
    /// <summary>
    /// Ray through the first touch. It is refreshed only when Android is set and a touch exists,
    /// and the one-touch raycasts and Interact reuse the last value.
    /// </summary>
    Ray touchedRay;
    float velocityAgent;

    CharacterController controller;

    public float MaxSpeed = 5f;
    float interuptTime;

    /// <summary>
    /// Progress of the hold-to-interact gesture, from 0 to 0.5. The bar fill is focusTime * 2, so
    /// 0.5 fills the bar, and at 0.5 PerformOneTouch calls Interact.
    /// </summary>
    float focusTime;
    float timerSteps;
    float velFieldView;
    public Vector3 moveDirection = Vector3.zero;
    public bool Can = true;
    Vector3 velRot = Vector3.zero;
    public float transitionSpeed = 20f;

    public float bobSpeed = 4.8f;
    public float bobAmount = 0.05f;
    /// <summary>
    /// Latch that lets one held focus fire Interact only once. Update resets it when no finger is
    /// on the screen.
    /// </summary>
    bool AllowInteract = true;
    public Transform PC_Pivot;
    public Vector3 PoinToGo;
    public Image CrossHairLoadBar;
    public Transform PivotCHLB;

    /// <summary>
    /// Head-bob phase in radians, starting at π/2. It wraps to 0 after 2π, and footsteps play at 0
    /// and once near 2.8–3.0.
    /// </summary>
    float timer = Mathf.PI / 2;


    /// <summary>
    /// Countdown that must run out before focusing starts. It drops by 2 per second, so a still
    /// finger needs about half a second.
    /// </summary>
    float preparingForfocus = 1;
    GameObject UIPause;
    FootSteps WalkingArea;
    public AudioSource MySource;

    GameObject UIPref;
    public Inventory _Inventory;
    public GameObject UI_Camera;
    public GameObject MoveSprite;
    public GameObject RotSprite;
    public GameObject Password;
    public bool TrackLeftSide;
    
    
    void Awake()
    {
        // Read from the pivot assigned in the inspector, before Start replaces PC_Pivot with the
        // one found by name.
        camPos = PC_Pivot.localPosition;
       
    }

    // Use this for initialization
    void Start () {
        // The Continue button resumes play through Pause, which toggles the pause UI.
        GameObject.Find("Continue").GetComponent<Button>().onClick.AddListener(() => { Pause(); });
        PlayerCamera = gameObject.GetComponentInChildren<Camera>();
        PivotCHLB = GameObject.Find("PivotCHLB").transform;
        CrossHairLoadBar = GameObject.Find("ClockBar").GetComponent<Image>();
        MySource = gameObject.GetComponentInChildren<AudioSource>();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        UIPause = GameObject.Find("PauseUI");
        UIPref = GameObject.Find("PreferencesUI");
        // Both panels are looked up before being hidden, because GameObject.Find does not return
        // inactive objects.
        UIPref.SetActive(false);
        UIPause.SetActive(false);
        _Inventory = FindObjectOfType<Inventory>();
        UI_Camera = GameObject.Find("UI_Camera");
        MoveSprite = GameObject.Find("Move");
        RotSprite = GameObject.Find("Look");
        PC_Pivot = GameObject.Find("CameraPivot").transform;
        controller = gameObject.GetComponent<CharacterController>();
        Password = GameObject.Find("Password");
        
        // This uses the inspector value of Android, because CheckControll has not run yet.
        if (Android)
        {

            Cursor.lockState = CursorLockMode.Confined;
            Cursor.visible = false;
        }
        // Restores the saved position only while the "InTheGame" key is absent, raising it by 0.1
        // on Y.
        if(PlayerPrefs.HasKey("X") && !PlayerPrefs.HasKey("InTheGame"))
        {
            
            transform.localPosition = new Vector3(PlayerPrefs.GetFloat("X"),PlayerPrefs.GetFloat("Y")+0.1f, PlayerPrefs.GetFloat("Z"));
        }

        PoinToGo = transform.position;
        // Runs last so the saved control type overrides the inspector flags.
        CheckControll();

    }
    /// <summary>
    /// Maps the saved control type to input flags. A missing key or an unknown type leaves the
    /// flags unchanged, and an empty string counts as Standard. For example, "One Touch" sets
    /// OneTouch and Android, so Update takes the PerformOneTouch branch.
    /// </summary>
    public void CheckControll()
    {
        if (PlayerPrefs.HasKey("Type of controlling is "))
        {

            string type = PlayerPrefs.GetString("Type of controlling is ");
            Debug.Log(type);

            if (type == string.Empty)
                type = "Standard";
            if (type == "Standard")
            {
                OneTouch = false;
                Gyro = false;
                Android = true;
                Can = true;
            }
            else if (type == "One Touch")
            {

                OneTouch = true;
                Gyro = false;
                Android = true;
                Can = true;
            }
            else if (type == "Gyro")
            {
                // Gyro mode turns off the NavMeshAgent, so tap-to-walk destinations have no
                // effect.
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
                OneTouch = false;
                Gyro = true;
                Android = true;
                Can = true;
            }
            else if (type == "WASD")
            {
                OneTouch = false;
                Gyro = false;
                Android = false;
                // Only WASD turns mouse look on here; the other modes leave its state alone.
                gameObject.GetComponentInChildren<SimpleSmoothMouseLook>().enabled = true;
                Can = true;
                
            }
        }
        
    }
    // Update is called once per frame
    void Update () {

        #region CrossHairLoad
        RaycastHit hit;
        // Ray from the screen centre, used for Marker highlighting within 3 units. Any Marker it
        // hits receives "Selected" every frame.
        Ray ray = PC_Pivot.GetComponentInChildren<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
        if (Android&&Input.touchCount > 0)
        {
            Vector3 posTouch = Input.GetTouch(0).position;
          touchedRay = PC_Pivot.GetComponentInChildren<Camera>().ScreenPointToRay(new Vector3(posTouch.x, posTouch.y,0));

        }
        
        if (Physics.Raycast(ray, out hit, 3))
        {
            if (hit.collider.gameObject.GetComponent<Marker>())
            {
                hit.collider.SendMessage("Selected");
            }

        }

            if (OneTouch)
        {
           
            if (Input.touchCount > 0)
            {
                // Focus proceeds while the countdown is finished or the finger's horizontal delta
                // stays under 2 pixels. A larger swipe resets both counters. With a still finger,
                // preparingForfocus goes from 1 to 0 in 0.5 s. After that, focusTime climbs only
                // while touchedRay hits something within 55 units, and it is capped at 0.5.
                if (preparingForfocus <= 0 || Mathf.Abs(Input.GetTouch(0).deltaPosition.x) < 2)
                {
                    if (preparingForfocus <= 0)
                    {
                        CrossHairLoadBar.color = new Color(1, 1, 1, 1);
                        RaycastHit hit2;
                        if (Physics.Raycast(touchedRay, out hit2, 55))
                        {
                            if (focusTime < 0.5f)
                                focusTime += Time.deltaTime;
                            else
                                focusTime = 0.5f;
                            
                        }
                    }
                    else
                    {
                        preparingForfocus -= Time.deltaTime * 2;
                    }
                }
                else
                {
                    focusTime = 0;
                    preparingForfocus = 1;
                }
            }

            else
            {
                // After release, focusTime falls by 1 per second and the bar's alpha fades with
                // it.
                AllowInteract = true;
                preparingForfocus = 1;
                if (focusTime > 0)
                    focusTime -= Time.deltaTime;
                else
                    focusTime = 0;
                CrossHairLoadBar.color = new Color(1, 1, 1, focusTime);
            }
        }
        
        // For example, focusTime 0.25 fills half the bar.
        CrossHairLoadBar.fillAmount = focusTime * 2f;
        #endregion
        // Keyboard and twin-stick path; the Gyro and OneTouch modes skip it.
        if (!OneTouch && !Gyro)
        {
            if (Can && Input.GetKeyDown(KeyCode.I))
            {
                _Inventory.OpenCloseInvent();
                if (!Android)
                    EnableDisableSSM();
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                // E interacts with id -1, which Interact forwards to AcceptUsedItem.
                Interact(-1);
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Pause();
            }

            // Movement runs only when no pause, preferences or inventory panel is open.
            if (!UIPause.activeInHierarchy && Can && !UIPref.activeInHierarchy && !_Inventory.Opened)
            {
                if (Android) // Android
                PerformAndroidControll();
                else
                PerformPCControll();

                float MSpeed = MaxSpeed;
                // Right Shift doubles the speed cap and eases the field of view to 70; otherwise
                // it eases back to 55.
                if (Input.GetKey(KeyCode.RightShift))
                {
                    PlayerCamera.fieldOfView = Mathf.SmoothDamp(PlayerCamera.fieldOfView, 70, ref velFieldView, 0.1f);
                    MSpeed *= 2; 
                }
                else
                {
                    PlayerCamera.fieldOfView = Mathf.SmoothDamp(PlayerCamera.fieldOfView, 55, ref velFieldView, 0.2f);
                }
                    
               
                
                // The clamp sets the final speed. PC input is scaled by 50, so full (1,0,1) input
                // has a magnitude of about 70.7 and is cut to 5, or 10 when sprinting. The clamp
                // includes the falling y component.
                moveDirection = Vector3.ClampMagnitude(moveDirection, MSpeed);
                controller.Move(moveDirection * Time.deltaTime);
            }
        }
        else
        {
            // The one-touch path also requires the Android flag.
            if (!UIPause.activeInHierarchy && Can && !UIPref.activeInHierarchy && !_Inventory.Opened && Android && OneTouch)
            {
                PerformOneTouch();
            }
        } 

        
        
    }
    /// <summary>
    /// On PC it also toggles mouse look, which frees the cursor while the pause UI is shown.
    /// </summary>
    public void Pause()
    {
        UIPause.SetActive(!UIPause.activeInHierarchy);
        if (!Android)
            EnableDisableSSM();
    }
   /// <summary>
   /// Keeps the cursor state tied to mouse look: hidden and locked while it is on, visible and free
   /// while it is off.
   /// </summary>
   public void EnableDisableSSM()
    {
        SimpleSmoothMouseLook mouseLook = gameObject.GetComponentInChildren<SimpleSmoothMouseLook>();
        mouseLook.enabled = !mouseLook.enabled;
        if (mouseLook.enabled)
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }
    public void EnableSSM()
    {
        SimpleSmoothMouseLook mouseLook = gameObject.GetComponentInChildren<SimpleSmoothMouseLook>();
        mouseLook.enabled = true;
        if (mouseLook.enabled)
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        else
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
    }

    /// <summary>
    /// The FootSteps area supplies the step sound in HeadBobbing. While WalkingArea is null, steps
    /// play no sound.
    /// </summary>
    public void SetWalkingArea (FootSteps area)
    {
        WalkingArea = area;
    }

    #region MovingAndroid
    /// <summary>
    /// Stick deflection, EndMove - StartMove, in UI-camera world units. A non-zero value means the
    /// move stick is held.
    /// </summary>
    public Vector2 MoveDistance;
    /// <summary>
    /// Smoothed finger delta in pixels per frame, used as rotation input.
    /// </summary>
    public Vector3 dTouch;
    /// <summary>
    /// Screen position where the main touch began. Its half of the screen decides whether that
    /// touch moves or looks.
    /// </summary>
    public Vector2 FirstTouch = Vector2.zero;
    public Vector2 FirstEndTouch = Vector2.zero;
    public Vector2 StartMove = Vector2.zero;
    public Vector2 EndMove = Vector2.zero;
    public Vector3 restPosition;

    /// <summary>
    /// The left half of the screen is a virtual move stick and the right half is a look pad. The
    /// second finger takes the role opposite the first. Stick points are converted through the UI
    /// camera, so MoveSprite and MoveDistance share coordinates.
    /// </summary>
    void PerformAndroidControll()
    {
        
        Camera AndroidUICamera = UI_Camera.GetComponent<Camera>();
        Touch MainTouch = new Touch();
        Touch SecondTouch = new Touch();

        Vector2 MainPosWorld = new Vector2();
        Vector2 SecondPosWorld = new Vector2();
        if (Input.touchCount > 0)
        {


            MainTouch = Input.GetTouch(0);


            MainPosWorld = AndroidUICamera.ScreenToWorldPoint(MainTouch.position);
            if (MainTouch.phase == TouchPhase.Began) //Если первая фаза начало то присвоить координаты начала первому тачу
            {
                FirstTouch = MainTouch.position;
            }
            FirstEndTouch = MainTouch.position;
            // The side is judged by where the touch began, so dragging across the middle keeps the
            // touch's role.
            if (FirstTouch.x < Screen.width / 2) //Если первое/основное касание попадает на левую половину экрана
            {
                
                if (MainTouch.phase == TouchPhase.Began) //Если первая фаза начало, то присвоить начальные данные и конечные
                {
                    StartMove = MainPosWorld;
                    
                    EndMove = StartMove;
                }
                if (Input.touchCount == 1) //Если нажатие на экран одно
                {
                    dTouch = Vector3.SmoothDamp(dTouch, Vector3.zero, ref velRot, 0.1f); //Остановить вращение
                }
                
                EndMove = MainPosWorld; // Конечная позиция равна координатом основного нажатия (в полтеры1 движения= конечная позиция - начальная позиция)
            }
            else
            {
                dTouch = Vector3.SmoothDamp(dTouch, MainTouch.deltaPosition, ref velRot, 0.1f); // Если нажатие на правую половину, то присвоить вращению координаты движения перстка
                if (Input.touchCount == 1)
                {
                    
                    EndMove = StartMove; //Конечные координаты движения присвоить начальным т.к. getAxis не принимает отрицательные значения
                    moveDirection = Vector3.zero;
                }
            }
            // Collects debug text that is printed only from the loop below.
            string temp = string.Empty;
            if (Input.touchCount > 1)
            {
                SecondTouch = Input.GetTouch(1);
                SecondPosWorld = AndroidUICamera.ScreenToWorldPoint(SecondTouch.position);
                // The second finger takes the role opposite the first: look if the first finger is
                // on the left, move if it is on the right.
                if (FirstTouch.x < Screen.width / 2)
                {
                    dTouch = Vector3.SmoothDamp(dTouch, SecondTouch.deltaPosition, ref velRot, 0.1f);
                }
                else
                {
                    if (SecondTouch.phase == TouchPhase.Began)
                    {

                        StartMove = SecondPosWorld;

                        EndMove = StartMove;
                    }
                    
                    EndMove = SecondPosWorld;
                    

                }
            }
            // When a touch is cancelled, or ends while another stays, the second touch takes over its
            // side and the stick restarts from there.
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Canceled || (Input.GetTouch(i).phase == TouchPhase.Ended && Input.touchCount > 1))
                {
                    if (Input.GetTouch(i).position.x < Screen.width / 2)
                    {
                        temp += "Left side end in Loop";
                        if (SecondTouch.position.x > Screen.width / 2)
                        {
                            FirstTouch = SecondTouch.position;
                            
                            StartMove = AndroidUICamera.ScreenToWorldPoint(FirstTouch);
                        }
                        
                        EndMove = StartMove;
                        moveDirection = Vector3.zero; //Если левая сторона отжата, остановить движение
                    }
                    else
                    {
                        temp += "Right side end in Loop";
                        if (SecondTouch.position.x < Screen.width / 2)
                        {
                            FirstTouch = SecondTouch.position;
                            
                            StartMove = AndroidUICamera.ScreenToWorldPoint(FirstTouch);
                        }
                    }
                    print(temp+"\n\n\n\n\n\n\n\n\n\n\n\n\n");
                }
            }
            
        }
        else // При отсутсвии нажатия напокрывать все переменные нулём
        {
            // With no touches, the stick, rotation and movement are all reset.
            StopEverything();
        }

        if (timer > Mathf.PI * 2) //Завершить опеделенную фазу (начало, конец) шага
        {
            timer = 0;
        }
        // Updates MoveDistance before it is tested below.
        DoVectorsCalcs();

        if (MoveDistance != Vector2.zero) //Если была нажата левая сторона экрана (дистанция движения не равна нулю)
        {
            MovePlayer();
        }
        else
        {
            moveDirection = Vector3.zero; // Иначе координаты движения приравнять к нулю
        }

        RotateCamera(); //Вращать на основе сдвига координат правого экрана
    }

    /// <summary>
    /// Puts MoveSprite at the stick's current end and applies the bobbed camPos. For example, start
    /// (-3,-2) and end (-2,-1) give MoveDistance (1,1), which is forward-right.
    /// </summary>
    void DoVectorsCalcs()
    {
        MoveSprite.transform.position = new Vector3(EndMove.x, EndMove.y, 0); 
        MoveDistance = EndMove - StartMove;
        PC_Pivot.transform.localPosition = camPos;

    }


    /// <summary>
    /// Unlike the release branch in PerformOneTouch, this also clears moveDirection and
    /// TrackLeftSide.
    /// </summary>
    void StopEverything()
    {
        TrackLeftSide = false;
        FirstTouch = Vector2.zero;
        EndMove = Vector2.zero;
        StartMove = Vector2.zero;
        dTouch = Vector3.zero;
        moveDirection = Vector3.zero;
    }
    #endregion

    #region MovingPC

    void PerformPCControll()
    {
        if (timer > Mathf.PI * 2)
        {
            timer = 0;
        }
        // On the ground, axis input becomes a world-space direction scaled by 50, and Update
        // clamps it later. In the air, horizontal velocity is kept and y drops by 50 per second.
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0.0f, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= 50;
        }
        else
        {
            moveDirection.y -= 50 * Time.deltaTime;
        }
        // The head bobs only while a movement axis is non-zero.
        if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
            HeadBobbing();
        PC_Pivot.transform.localPosition = camPos;
    }
    #endregion

    void PerformOneTouch()
    {
        if (timer > Mathf.PI * 2)
        {
            timer = 0;
        }
        PC_Pivot.transform.localPosition = camPos;
        // Fires once when the focus bar is full. AllowInteract stays false until the finger lifts.
        if (focusTime >= 0.5f && AllowInteract)
        {
            AllowInteract = false;
            Interact(-1);
           
        }
        if (Input.touchCount > 0)
        {
            Touch firstTouch = Input.GetTouch(0);
            
            if (firstTouch.phase == TouchPhase.Began)
            {
                FirstTouch = firstTouch.position;
                // The load bar follows the point where the touch began.
                PivotCHLB.position = firstTouch.position;
            }
            dTouch = Vector3.SmoothDamp(dTouch, firstTouch.deltaPosition, ref velRot, 0.1f);
           

            // The view rotates only while focusTime is exactly 0, so the camera holds still once
            // focusing starts.
            if (focusTime == 0)
            {
               
                RotateCamera();
            
            }

        }
        else
        {

            FirstTouch = Vector2.zero;
            EndMove = Vector2.zero;
            StartMove = Vector2.zero;
            dTouch = Vector3.zero;

        }

        

    }

    /// <summary>
    /// Acts only when Android is set. For example, MoveDistance (0,0.5) becomes local (0,0,0.5),
    /// then 5 after the ×10, before Update clamps it.
    /// </summary>
    void MovePlayer()
    {

        if (Android)
        {
            if (controller.isGrounded)
            {
                moveDirection = new Vector3(MoveDistance.x, 0.0f, MoveDistance.y);
                moveDirection = transform.TransformDirection(moveDirection);
                moveDirection *= 10;
            }
            else
            {
                moveDirection.y -= 50 * Time.deltaTime;
            }
            if (moveDirection.magnitude != 0)
                HeadBobbing();
        }
       
    }
    void HeadBobbing()
    {
        
        // timer is exactly 0 only on the frame after a wrap, so this plays the first step sound of
        // each cycle.
        if (timer == 0)
        {
            if (DebugMode)
                Debug.Log("Step: " + timer);
            if(WalkingArea)
            if (WalkingArea.GetSound())
            MySource.PlayOneShot(WalkingArea.GetSound());
        }
        timerSteps += (bobSpeed) * Time.smoothDeltaTime;
        timer += (bobSpeed) * Time.smoothDeltaTime;
        // Second step window. Jumping to 3.1 leaves it so the sound plays once. With bobSpeed 4.8,
        // a 2π cycle takes about 1.31 s.
        if (timer >= 2.8f && timer <= 3f)
        {
            if (DebugMode)
            Debug.Log("Step: " + timer);
            
            if (WalkingArea)
            if (WalkingArea.GetSound())
            MySource.PlayOneShot(WalkingArea.GetSound());
            timer = 3.1f;
        }
        float tempBobAmount = bobAmount;
        if (Input.GetKey(KeyCode.RightShift))
        {
            tempBobAmount *= 2;
        }
        // x swings with cos(timer) and y bounces with |sin(timer)| above restPosition, giving two
        // bounces per cycle to match the two step sounds. Right Shift doubles the amplitude.
        camPos = new Vector3(Mathf.Cos(timer) * tempBobAmount, restPosition.y + Mathf.Abs(Mathf.Sin(timer) * tempBobAmount), restPosition.z);
    }

    /// <summary>
    /// Looks from the screen centre within 3 units. KeyObject, ChangeLevel and Description targets
    /// get AcceptUsedItem(id), and the hit's KeyObject is returned, which is null for the other
    /// two. An Item is picked up. If none of these is hit and OneTouch is set, a hit on touchedRay
    /// within 55 units becomes the NavMeshAgent destination, and null is returned.
    /// </summary>
    public KeyObject Interact(int id)
    {
        RaycastHit hit;
        Ray ray = PC_Pivot.GetComponentInChildren<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));

        

        if (Physics.Raycast(ray, out hit, 3))
        {
            if (hit.collider.gameObject.GetComponent<KeyObject>() || hit.collider.gameObject.GetComponent<ChangeLevel>() || hit.collider.gameObject.GetComponent<Description>())
            {
                hit.collider.SendMessage("AcceptUsedItem", id);
                return hit.collider.gameObject.GetComponent<KeyObject>();
            }
            else if (hit.collider.gameObject.GetComponent<Item>())
            {
                hit.collider.SendMessage("PickUp");
                return null;
            }
        }

        
        if (OneTouch)
        {
  
            if (Physics.Raycast(touchedRay, out hit, 55))
            {
                PoinToGo = hit.point;
                gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().destination = PoinToGo;
               
            }
        }
        return null;

    }

    void RotateCamera()
    {
       // The body turns for yaw and the pivot pitches. With sens 0.1, a dTouch.y of 20 lowers
       // Angle by 2 degrees.
       transform.Rotate(Vector3.up * dTouch.x * sens); //Вращать вдоль координат пальца камеру
        Angle += dTouch.y * -sens;
        Angle = Mathf.Clamp(Angle, 0, 150); //Ограничить для вращения по верикали
        PC_Pivot.transform.localEulerAngles = new Vector3(Angle, 0f, 0f);

    }

    /// <summary>
    /// Debug overlay. Touch positions have their origin at the bottom left while GUI rectangles
    /// have theirs at the top left, so y is flipped with Screen.height.
    /// </summary>
    void OnGUI()
    {
        if (DebugMode)
        {
            if (GUI.Button(new Rect(0, 0, 160, 30), "Switch controll"))
            {
                Android = !Android;
            }
            // Shows the velocity rounded to three decimals.
            GUI.Box(new Rect((Screen.width / 2) - 80, (Screen.height / 2) - 15, 160, 30), "velocity: " + Mathf.RoundToInt(velocityAgent * 1000) / 1000f);
            GUI.Box(new Rect(FirstTouch.x - 80, Screen.height - FirstTouch.y - 80, 160, 160), "Start first touch");
            GUI.Box(new Rect(FirstEndTouch.x - 80, Screen.height - FirstEndTouch.y - 80, 160, 160), "End first touch");
        }
    }

}
