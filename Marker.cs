/*
 * Places a shared interaction icon on this object's PointForMarker while the marker is focused and
 * fades it out afterwards. Each call to Selected keeps Focused true for 0.3 seconds through
 * Disselect. While focused, Update snaps the icon to the point; otherwise it fades the icon only
 * if the icon still sits on this marker's point, so markers sharing one icon don't fade each
 * other's. OnDestroy moves the icon to the origin to release it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Marker : MonoBehaviour
{
    private float vel;
    public Transform Player;
    public Transform SpriteInteract;
    public Transform PointForMarker;
    public bool Focused;
    // Start is called before the first frame update
    void Start()
    {
        if (!PointForMarker)
        {

            // Searches by hierarchy path for a child named PointForMarker under an object that has
            // this object's name.
            if (GameObject.Find(gameObject.name + "/PointForMarker"))
            {
                if (GameObject.Find(gameObject.name + "/PointForMarker").transform)
                {
                    PointForMarker = GameObject.Find(gameObject.name + "/PointForMarker").transform;
                }
            }
        }

        if (!SpriteInteract)
        {
            if (gameObject.GetComponent<KeyObject>())
            {
                // Objects with a KeyObject use the "UseIcon" sprite, and all others use the
                // "Interact" sprite.
                SpriteInteract = GameObject.Find("UseIcon").transform;
            }

            else
            {
                SpriteInteract = GameObject.Find("Interact").transform;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PointForMarker)
        {
            if (Focused)
            {
                SpriteInteract.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
                SpriteInteract.position = PointForMarker.position;
                SpriteInteract.rotation = PointForMarker.rotation;

            }
            else
            {
                if (SpriteInteract.position == PointForMarker.position)
                {
                    SpriteInteract.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, Mathf.SmoothDamp(SpriteInteract.GetComponent<SpriteRenderer>().color.a, 0f, ref vel, 0.4f));
                    
                }
            }
        }
    }

    void Selected()
    {
        // While Focused is already true, further calls are ignored, so Focused drops 0.3 seconds
        // after the first call and the next call opens a new window.
        if (!Focused)
        {
            StartCoroutine(Disselect());
        }
    }

    void OnDestroy()
    {
        if (SpriteInteract)
        {
            SpriteInteract.position = Vector3.zero;
        }
    }

    IEnumerator Disselect()
    {
        Focused = true;
        yield return new WaitForSeconds(0.3f);
        Focused = false;
    }
}
