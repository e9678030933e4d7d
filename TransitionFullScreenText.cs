/*
 * Covers the screen with an image that fades out once the IntroText on the same object has typed
 * past CharatersToSkip characters, and may freeze the player while the image shows. IntroText
 * destroys this object only after the alpha drops below 0.05, and OnDestroy then gives control
 * back to the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TransitionFullScreenText : MonoBehaviour
{
    // Start is called before the first frame update

    public Image ImageToReveal;
    public bool SelfDestroy; // уничтожать ли свой игровой объект

    private float vel;
    private IntroText IT;
	
	
    void Start()
    {
        IT = gameObject.GetComponent<IntroText>();
        ImageToReveal.color = new Color(ImageToReveal.color.r, ImageToReveal.color.g, ImageToReveal.color.b, 1f);
        if (SelfDestroy)
        {

            //блокирует передвижение, чтобы игрок в процессе чтения не видоизменил положение камеры
            StartCoroutine(FreezePlayer(false));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (IT)
        {
            // The comparison is strict, so the fade starts one character after IntroText reveals
            // ObjectToActive.
            if (IT._ATTObject.DescriptionField.text.Length > IT.CharatersToSkip)
            {
                // SmoothDamp with a 0.2 maximum speed caps the fade at 0.2 alpha per second, so
                // going from 1 to 0 takes at least five seconds.
                ImageToReveal.color = new Color(ImageToReveal.color.r, ImageToReveal.color.g, ImageToReveal.color.b, Mathf.SmoothDamp(ImageToReveal.color.a, 0f, ref vel, 0.1f, .2f));
                ImageToReveal.GetComponentInChildren<Text>().color = new Color(1f, 1f, 1f, ImageToReveal.color.a);

            }
        }
    }

    IEnumerator FreezePlayer(bool status)
    {
        yield return new WaitForEndOfFrame();
        PlayerController Player = FindObjectOfType<PlayerController>();
        if (!Player.Android)
        {
            Player.EnableDisableSSM();
        }
        // With status false, as passed from Start, the player's Can flag is cleared until
        // OnDestroy sets it back to true.
        Player.Can = status;
    }


    void OnDestroy()
    {
        Debug.Log(gameObject.name + " was destroyed");
        PlayerController Player = FindObjectOfType<PlayerController>();
        // With no PlayerController in the scene there is nothing to restore.
        if (!Player)
            return;
        if (!Player.Android)
        {
            Player.EnableSSM();
        }
        Player.Can = true;
    }
}
