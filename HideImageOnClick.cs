/*
 * Eases the attached Image's alpha each frame with SmoothDamp: toward 0 while Hide is set and
 * toward 0.25 otherwise. HideImage and ShowImage only flip that flag, and Update reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HideImageOnClick : MonoBehaviour {

    public bool Hide;
    Image myImage;
    /// <summary>
    /// Holds the SmoothDamp velocity for the image alpha from frame to frame; vel0 does the same
    /// for the child text alpha.
    /// </summary>
    float vel;
    float vel0;

    // Use this for initialization
    void Start () {
        myImage = gameObject.GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
	if(Hide)
        {
        myImage.color = new Color(myImage.color.r,myImage.color.g,myImage.color.b,Mathf.SmoothDamp(myImage.color.a,0,ref vel,0.1f));
        // While hiding, any child Text copies the image color, so it fades together with the
        // image. When shown, it eases back to opaque white on its own.
        if(myImage.GetComponentInChildren<Text>())
            myImage.GetComponentInChildren<Text>().color = myImage.color;
        }
        else
        {
        myImage.color = new Color(myImage.color.r,myImage.color.g,myImage.color.b,Mathf.SmoothDamp(myImage.color.a,0.25f,ref vel,0.1f));
        if (myImage.GetComponentInChildren<Text>())
                myImage.GetComponentInChildren<Text>().color = new Color(1,1,1,Mathf.SmoothDamp(myImage.GetComponentInChildren<Text>().color.a, 1, ref vel0, 0.1f));
        }
	}
   public void HideImage()
    {
        Hide = true;
    }
    public void ShowImage()
    {
        Hide = false;
    }
}
