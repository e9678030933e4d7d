/*
 * Runs an in-world tutorial that walks the player through each entry in Targets in turn, using a
 * projector and floating 3D text. When the player's Android flag is set, a pointer image also
 * fades in while the camera looks at the expected object. The current step is saved as StepNumber,
 * and once InGameTutorial is saved the object destroys itself. NextStep advances the step and
 * schedules end-of-frame coroutines that translate the hint texts from the saved Language and
 * control type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class InGameTutorial : MonoBehaviour
{
    [System.Serializable] // First of all, we need to remind Unity this is the part of data to save
    public class Target
    {
        public GameObject expectedObject;
        public Transform target;
        public Transform subTarget;
        public Transform button;
        public string WhatToClick;
        public string WhatToClickForWASD;
        public float TargetSize;
        public int ID_OF_Pointer;
    }


    public List<Target> Targets = new List<Target>();
    GameObject MainCamera;
    public Transform Player;
    public Transform Text3D;
    public Transform Projector;
    public Transform initial;
    public Animator AC;
    public int Step = 0;
    public bool Completed;
    public float Distance;
    public Image pointer;

    public float fontsize;
    float vel1;
    float vel2;
    string GoHere = "Go here\n";
    Vector3 vel = Vector3.zero;
    Vector3 vel0 = Vector3.zero;
    Vector3 vel3 = Vector3.zero;
    bool Translated;
    /// <summary>
    /// This is the pointer's current alpha, eased toward 0.7 or 0.
    /// </summary>
    float a;
    void Start()
    {
        MainCamera = GameObject.Find("PlayerCamera");
        if (PlayerPrefs.HasKey("InGameTutorial"))
        {
            Destroy(pointer);
            Destroy(this.gameObject);
        }
        if (PlayerPrefs.HasKey("StepNumber"))
        {
            Step = PlayerPrefs.GetInt("StepNumber");
        }
        // NextStep increments Step, so it is decremented first: a saved 2 becomes 1 and then back
        // to 2, and a fresh start goes from -1 to 0.
        Step--;
        NextStep();
    }
    void Update()
    {
        if (Player.GetComponent<PlayerController>().Android)
        {
            Ray ray = MainCamera.GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
            RaycastHit hit;
            // This is a 3-unit ray from the screen centre. Only a hit on the current step's
            // expected object fades the pointer in and slides it to that step's button.
            if (Physics.Raycast(ray, out hit, 3))
            {
                if (hit.collider.gameObject == Targets[Step].expectedObject)
                {
                    a = Mathf.SmoothDamp(a, 0.7f, ref vel2, 0.1f);
                    pointer.transform.position = Vector3.SmoothDamp(pointer.transform.position, Targets[Step].button.position, ref vel3, 0.1f);
                    if (Targets[Step].ID_OF_Pointer > 0)
                    {
                        AC.SetInteger("Step", Targets[Step].ID_OF_Pointer);
                    }
                }


                else
                {
                    a = Mathf.SmoothDamp(a, 0f, ref vel2, 0.1f);
                    AC.SetInteger("Step", 0);

                }
            }

            else
            {
                AC.SetInteger("Step", 0);
                a = Mathf.SmoothDamp(a, 0f, ref vel2, 0.1f);

            }
            pointer.color = new Color(1, 1, 1, a);
        }

        if (!Completed)
        {

            Text3D.LookAt(new Vector3(Player.position.x, Player.position.y + 1, Player.position.z));
            Guide();
        }

    }

    void Guide()
    {

        Distance = Vector3.Distance(Player.position, Targets[Step].target.position);
        // Beyond 3 units, the projector glides to the target and the text shows the rounded
        // distance, so 12.4 gives "12 m". Within 3 units, the text moves to subTarget and shows
        // the control-specific hint.
        if (Distance > 3)
        {   //Игрок находится далеко !!!!!!!!
            Projector.position = Vector3.SmoothDamp(Projector.position, Targets[Step].target.position, ref vel, 0.3f, 5f);
            Text3D.position = Vector3.SmoothDamp(Text3D.position, initial.position, ref vel0, 0.3f);
            Text3D.GetComponent<TextMesh>().text = GoHere + Mathf.RoundToInt(Distance) + " m";
            // Eases the size toward 184 while the player is far away; the rounded result is
            // applied after the branches.
            fontsize = Mathf.SmoothDamp(Text3D.GetComponent<TextMesh>().fontSize, 184, ref vel1, 0.2f);
        }
        else

        { //E игрок рядом и информирует, как выполщить задание 


            Text3D.position = Vector3.SmoothDamp(Text3D.position, Targets[Step].subTarget.position, ref vel0, 0.3f);
            if (Player.GetComponent<PlayerController>().Android)
                Text3D.GetComponent<TextMesh>().text = Targets[Step].WhatToClick;
            else
            {
                Text3D.GetComponent<TextMesh>().text = Targets[Step].WhatToClickForWASD;
            }
            fontsize = Mathf.SmoothDamp(Text3D.GetComponent<TextMesh>().fontSize, Targets[Step].TargetSize, ref vel1, 0.2f);

        }

        Text3D.GetComponent<TextMesh>().fontSize = Mathf.RoundToInt(fontsize);
    }

    public void NextStep()
    {
        IncrementTranslation();
        // On the last step, the tutorial is marked complete, the animator Step is reset, and both
        // the pointer and this object are destroyed.
        if (Step < Targets.Count - 1)
        {
            Step++;
            // Once this is set, later calls skip Translate, so the already replaced WhatToClick
            // strings are not passed through GetTranslation again.
            Translated = true;
            PlayerPrefs.SetInt("StepNumber", Step);
        }

        else
        {
            PlayerPrefs.SetString("InGameTutorial", "Complete");
            AC.SetInteger("Step", 0);
            Completed = true;
            Destroy(pointer);
            Destroy(this.gameObject);
        }
    }
    public void IncrementTranslation()
    {
        if (!Translated)
            StartCoroutine(Translate());
        StartCoroutine(Translate3DText());

    }
    IEnumerator Translate()
    {
        // Only WhatToClick is translated; WhatToClickForWASD keeps its original text.
        yield return new WaitForEndOfFrame();
        if (PlayerPrefs.HasKey("Language"))
        {
            for (int i = 0; i < Targets.Count; i++)
                Targets[i].WhatToClick = this.gameObject.GetComponent<Translate>().GetTranslation(Targets[i].WhatToClick);
        }

    }

    IEnumerator Translate3DText()
    {
        yield return new WaitForEndOfFrame();
        if (PlayerPrefs.HasKey("Language"))
        {
            string language = PlayerPrefs.GetString("Language");
            string type = string.Empty;
            // This key, trailing space included, is the one TypesOfControlling writes. With no
            // key, the type stays empty and the touch hint is chosen.
            if (PlayerPrefs.HasKey("Type of controlling is "))
                type = PlayerPrefs.GetString("Type of controlling is ");


            // Only Eng and Rus are handled; any other language keeps the previous GoHere.
            if (language == "Eng")
            {
                if (type == "Standard")
                {
                    GoHere = "Go here\n";
                }
                else if (type == "WASD")
                {
                    GoHere = "Go Here\nUse WASD" + "\n";
                }
                else
                    GoHere = "Place your finger here" + "\n";

            }

            else if (language == "Rus")
            {
                if (type == "Standard")
                {
                    GoHere = "Подойди сюда\n";
                }
                else if (type == "WASD")
                {
                    GoHere = "Подойди сюда\nИспользуй WASD" + "\n";
                }
                else
                    GoHere = "Приложите сюда свой палец" + "\n";
            }
        }

    }





}
