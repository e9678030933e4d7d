/*
 * Slides this object to ShowPos whenever the ScreenOverlay intensity is below 0.2 and back to its
 * starting position otherwise; the object is deactivated when the stored control type is "WASD".
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public class PlaceObjectOnAPlace : MonoBehaviour
{// Start is called before the first frame update
    void Start()
    {
        if (PlayerPrefs.GetString("Type of controlling is ") == "WASD")
        {
            gameObject.SetActive(false);
        }

        // This is recorded after the deactivation check, so DefaultPos is still set even when the
        // object is hidden.
        DefaultPos = transform.position;
        DarkenCamera = FindObjectOfType<ScreenOverlay>();
    }

    // Update is called once per frame
    void Update()
    {
        if (DarkenCamera.intensity < 0.2f)
        {
            transform.position = Vector3.SmoothDamp(transform.position, ShowPos.position, ref vel, 0.3f);
        }

        else
        {
            transform.position = Vector3.SmoothDamp(transform.position, DefaultPos, ref vel, 0.3f);
        }
    }

    private Vector3 DefaultPos;
    public Transform ShowPos;
    public ScreenOverlay DarkenCamera;
    private Vector3 vel = Vector3.zero;
}
