using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeyObject : MonoBehaviour
{

    public bool EventIsDone; // если предмет использован, то True, если нет - false
    public bool RequireInteraction; // для того, чтобы открыть холодильник его нужно открыть с помощью триггера которые расположены в комнатах, а кнопку использовать теперь не имеют смысла
    public bool BasedOnTrigger; // Если при входе в триггер ты активируешь этот ключевой объект, то нужно поставить этот булеян на TRUE, а RequireInteraction
    public int RequiredId; // покажет тебе какой id предмета требуется использовать с этим объектом
    [TextArea(2, 3)]
    public string ChangeDescTo = string.Empty; // Сменить описание этого предмета
    public Description DescriptionObject; // С этим объектом будет сменено описание
    [TextArea(2, 3)]
    public string Hint; // Подсказка, показывается если не та кнопка была использована
    public string RequiredPassword = "0000"; // Если ты попросил игрока ввести пароль у этого предмета, то запиши сюда пароль
    public string InteredPassword = "0000";
    public GameObject Password;
    public Transform PasswordStartPos; // если есть запрос на пароль, то было бы неплохо добавить этот функционал для анимации клавиатуры
    public Transform PasswordFinalPos;
    public bool PasswordShown;
    public Text[] InputFields = new Text[4];
    private Vector3 vel = Vector3.zero;


    public AutoTypeText _AutoTypeText;
    private bool Reached;

    //*Если при использовании этого предмета неожиданно на экране появится картинка, то эти переменные тебе пригодятся
    public bool Scary;
    public int Amount = 5;
    public bool ProduceSound;
    public bool ActiavateAnotherObject;
    public bool DestroyAnotherObject;
    public bool ProduceParticles;
    public bool LightingEffect;
    public bool PlayAnAnimation;
    public Inventory invent;
    public GameObject Model;
    public float Duration;
    public AudioSource _AudioSource;
    public AudioClip Sound;
    public GameObject NextObject;
    public bool ControllChangeLevel;
    public GameObject WhatToDestroy;
    public ParticleSystem _ParticleSystem;
    public Light _Light;
    public float Intensity;
    public bool Drop;
    private float LightVel;
    public float Speed = 10f;
    public Animator AC;
    public string NameOfAnim;
    public KeyObject TriggerAnotherKeyObject;
    public bool AutoSaveHere; // А автосэйв пригодится тебе для сейва игры
    public bool EnableAdditionalProperties; // Для дополнительных свойств
    public bool DestroyItSelf;// И тут всё понятно
    // Start is called before the first frame update
    void Start()
    {
        if (GameObject.Find("Password"))
        {
            Password = GameObject.Find("Password");
            PasswordStartPos = GameObject.Find("PasswordStartPos").transform;
            PasswordFinalPos = GameObject.Find("PasswordFinalPos").transform;
            Password.transform.position = PasswordStartPos.position;
            PasswordShown = false;
        }

        if(RequiredPassword != "0000")
        {
            for (int i = 0; i < InputFields.Length; i++)
            {
                int Index = i;
                GameObject InputField = GameObject.Find("InputField" + i);
                InputFields[i] = InputField.GetComponentInChildren<Text>();

                Button[] Buttons = InputField.GetComponentsInChildren<Button>();

                Buttons[0].onClick.AddListener(() => Increase(Index));
                Buttons[1].onClick.AddListener(() => Dicrease(Index));
            }
        }
      

        invent = FindObjectOfType<Inventory>();

        if (ProduceParticles && !_ParticleSystem)
        {
            _ParticleSystem = gameObject.GetComponentInChildren<ParticleSystem>();

        }

        if (LightingEffect)
        {
            _Light = gameObject.GetComponentInChildren<Light>();
        }

        if (NextObject)
        {
            if (!NextObject.GetComponent<ChangeLevel>())
            {
                NextObject.SetActive(false);
            }
            else
            {
                NextObject.SetActive(true);
                ControllChangeLevel = true;
            }

        }

        _AutoTypeText = FindObjectOfType<AutoTypeText>();
        if (Model)
        {
            Model.SetActive(false);
        }
        Drop = true;

//*Сейв позапрошлного чекпоинта (Иногда используется если игроку нужно пройти к чекпоинту который был пройден. ДАННЫЙ КОД НЕ АВТОСЭЙВ)

        for (int num = PlayerPrefs.GetInt("AmountOfKOs"), i = 0; i < num; i++)
        {
            if (name == invent.NameOfKeyObjects[i])
            {
                LoadLastState();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_Light)
        {

            if (!Drop)
            {

                _Light.intensity = Mathf.SmoothDamp(_Light.intensity, Intensity, ref LightVel, 0.3f / Speed);
                if (_Light.intensity > Intensity - 0.3f)
                {
                    Drop = true;
                }
            }
            else
            {
                _Light.intensity = Mathf.SmoothDamp(_Light.intensity, 0, ref LightVel, 3f / Speed);
            }
        }

        if(RequiredPassword != "0000")
        {
            InteredPassword = InputFields[0].text + InputFields[1].text + InputFields[2].text + InputFields[3].text;
            if(RequiredPassword == InteredPassword && !EventIsDone)
            {
                PlayerController Player = FindObjectOfType<PlayerController>();
                if (!Player.Android)
                {
                    Player.EnableDisableSSM();
                }
                Player.Can = !Player.Can;

                TriggerEvent();
            }

            if (Password && PasswordStartPos && PasswordFinalPos)
            {
                if (PasswordShown)
                {
                    Password.transform.position = Vector3.SmoothDamp(Password.transform.position, PasswordFinalPos.position, ref vel, 0.2f);
                }
                else
                {
                    Password.transform.position = Vector3.SmoothDamp(Password.transform.position, PasswordStartPos.position, ref vel, 0.2f);
                }
            }
        }

        if (NextObject && ControllChangeLevel)
        {
            if (NextObject.GetComponent<ChangeLevel>() && !NextObject.GetComponent<ChangeLevel>().IamLeadingObject)
            {
                ControllChangeLevel = false;
                NextObject.SetActive(false);
            }

        }
    }



    // ФУНКЦИЯ ИСПОЗЬЗОВАНИЯ ПРЕДМЕТА
	//*Ключевой подсказкой является "InventoryItemPopUp" ибо именно туда обращаются другие скрипты для использоания этих функций

    public void AcceptUsedItem(int ID)
    {
        // Анализ игрока, нужно только при обучении

        if (!Reached)
        {
            if (FindObjectOfType<InGameTutorial>())
            {

                if (gameObject.GetComponent<AnalysisOfPlayerBehaviour>())
                {
                    gameObject.GetComponent<AnalysisOfPlayerBehaviour>().SendData();
                }

                FindObjectOfType<InGameTutorial>().NextStep();
                Reached = true;
            }
        }

        if (!EventIsDone)
        {
            if (ID == -1)
            {
                if (RequiredId == 0)
                {
                    if (RequiredPassword == "0000")
                    {
                        TriggerEvent();
                    }
                    else
                    {
                        PasswordShown = !PasswordShown;

                        PlayerController Player = FindObjectOfType<PlayerController>();
                        Player.Can = !Player.Can;
                        Player.EnableDisableSSM();

                    }


                }
            }
            else
            {
                if (ID == RequiredId)
                {
                    TriggerEvent();

                }
                else
                {
                    if (Hint != string.Empty)
                    {
                        Fail();
                    }
                }
            }
        }


        // В этом разделе мы сделали что при использовании не работавшего ключ. item'a, он запишет, что его использовали но он заработал, а использовать его повторно не надо
        if (name != "Note")
        {
            invent.Save(false); // сам сэйв

        }

        else
        {
            invent.Save(true);

        }
    }

    // ВКЛЮЧЕНИЕ ЛЮБОГО ИВЕНТА 

    public void TriggerEvent()
    {
        // Просто напугаем игрока

        if (Scary)
        {
            if (Model)
            {

                StartCoroutine(Screamer());
            }
        }

        // Проиграть звук

        if (ProduceSound)
        {

            if (_AudioSource)
            {
                if(Sound)
                {

                    _AudioSource.PlayOneShot(Sound);
                }
            }
        }

        // Ну включить следующий ключевой объект он просто активирует gameObject другого предмета, если был изначально неактивным

        if (ActiavateAnotherObject)
        {
            if (NextObject)
            {

                NextObject.SetActive(true);
            }
        }

        // включить партиклы, если нужно

        if (ProduceParticles)
        {
            if (_ParticleSystem)
            {
                _ParticleSystem.transform.parent = null;
                _ParticleSystem.Emit(Amount);
            }
        }


        // включить любой свет, если нужно

        if (LightingEffect)
        {
            if (_Light)
            {
                Drop = false;
            }
        }

        if (PlayAnAnimation)
        {
            if (AC)
            {
                AC.Play(NameOfAnim);
            }
        }

        //Анализ игрока на обучении

            if (gameObject.GetComponent<AnalysisOfPlayerBehaviour>())
            {
                gameObject.GetComponent<AnalysisOfPlayerBehaviour>().SendData();
            }

        if (gameObject.GetComponent<Marker>())
        {
            Destroy(gameObject.GetComponent<Marker>());
        }

        if (TriggerAnotherKeyObject)
        {
            TriggerAnotherKeyObject.TriggerEvent();
        }

        if (Password && PasswordStartPos)
        {
            Password.transform.position = PasswordStartPos.position;
        }

        if (PasswordShown)
        {
            PlayerController Player = FindObjectOfType<PlayerController>();
            Player.Can = true;
        }
        PasswordShown = false;

        EventIsDone = true;
        invent.NameOfKeyObjects.Add(name);
        invent.Save(false);

        if (DescriptionObject)
        {
            DescriptionObject._Description = ChangeDescTo;
        }

        if (DestroyAnotherObject)
        {
            if (WhatToDestroy)
            {
                WhatToDestroy.transform.position = Vector3.zero;
                Destroy(WhatToDestroy, Duration + 0.1f);
            }
        }
    }

    // Включается с помощью триггера, не кнопкой "использовать"

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (BasedOnTrigger)
            {
                if(!EventIsDone)
                {
                    TriggerEvent();

                }
            }
        }
    }

	// Для автосэйва

    public void LoadLastState()
    {
        EventIsDone = true;
        if (ActiavateAnotherObject)
        {

            if (NextObject)
            {
                ControllChangeLevel = false;
                NextObject.SetActive(true);
            }
        }

        if (Password && PasswordStartPos)
        {
            Password.transform.position = PasswordStartPos.position;
        }

        if (PasswordShown)
        {
            PlayerController Player = FindObjectOfType<PlayerController>();
            Player.Can = true;
        }

        PasswordShown = false;

        if (PlayAnAnimation)
        {
            if (AC)
            {
                
                AC.Play(NameOfAnim);
            }
        }

        if (gameObject.GetComponent<Marker>())
        {

                Destroy(gameObject.GetComponent<Marker>());
        }

        if (DestroyAnotherObject)
        {
            if (WhatToDestroy)
            {

                Destroy(WhatToDestroy);
            }
        }
    }

    public void Fail()
    {
        _AutoTypeText.ShowDescription("It doesn't work.");
    }

    public void Increase(int Index)
    {
        float number;
        number = float.Parse(InputFields[Index].text);
        number++;
        if(number < 0)
        {
            number = 9;
        }

        if(number > 9)
        {
            number = 0;
        }

        InputFields[Index].text = number.ToString();
    }

    public void Dicrease(int Index)
    {
        float number;
        number = float.Parse(InputFields[Index].text);
        number--;
        if (number < 0)
        {
            number = 9;
        }

        if (number > 9)
        {
            number = 0;
        }

        InputFields[Index].text = number.ToString();
    }

    
    IEnumerator Screamer()
    {
        Model.SetActive(true);
        yield return new WaitForSeconds(Duration);
        Model.SetActive(false);
    }
}
