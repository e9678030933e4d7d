/*
 * Slides this object from initial toward traget while any collider stays in its trigger, playing a
 * sound and emitting dust as it goes. When a collider leaves while the sound is playing, the
 * progress is saved in PlayerPrefs under the object's name, and Start restores it.
 */
using UnityEngine;

public class ForceObjectToMove : MonoBehaviour
{

    public Transform initial;
    public Transform traget;
    public ParticleSystem Dust;
    public AudioClip Sound;
    public float Speed;
    public float RequiredDistance;
    public float TravelledDistance;



    private void Start()
    {
        if (PlayerPrefs.HasKey(this.gameObject.name))
        {
            TravelledDistance = PlayerPrefs.GetFloat(this.gameObject.name + "Distance");
        }
    }

    void Update()
    {
        // The lerp fraction is TravelledDistance / RequiredDistance; for example, 1.5 of 3 puts
        // the object halfway between the two transforms.
        transform.position = Vector3.Lerp(initial.position, traget.position, TravelledDistance / RequiredDistance);
    }
    void OnTriggerStay(Collider collisionInfo)
    {
        // Progress grows by Speed units per second of contact, and the else branch pins it at
        // RequiredDistance so the fraction settles at 1.
        if (TravelledDistance < RequiredDistance)
        {
            TravelledDistance += Time.deltaTime * Speed;
            // The clip starts only when nothing is playing, so continuous contact does not stack
            // sounds.
            if (!this.gameObject.GetComponent<AudioSource>().isPlaying)
                this.gameObject.GetComponent<AudioSource>().PlayOneShot(Sound);
            if (Dust)
                Dust.Emit(5);
        }
        else
            TravelledDistance = RequiredDistance;
    }

    private void OnTriggerExit(Collider collisionInfo)
    {
        if (this.gameObject.GetComponent<AudioSource>().isPlaying)
        {
            this.gameObject.GetComponent<AudioSource>().Stop();
            PlayerPrefs.SetString(this.gameObject.name, "Moved");
            PlayerPrefs.SetFloat(this.gameObject.name + "Distance", TravelledDistance);
        }

    }

}
