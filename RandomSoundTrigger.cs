/*
 * Plays a random clip from Sounds when a Player-tagged collider enters this trigger, then ignores
 * further entries until Update has counted CurrentDelay down from Delay to zero.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RandomSoundTrigger : MonoBehaviour
{
    public AudioClip[] Sounds;
    private AudioSource Source;
    public float Delay;
    public float CurrentDelay;

    public virtual void Start()
    {
        Source = gameObject.GetComponent<AudioSource>();
    }

    public virtual void Update()
    {
        if (CurrentDelay > 0)
        {
            CurrentDelay -= Time.deltaTime;
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && CurrentDelay <= 0){
            // The integer overload of Random.Range excludes its upper bound, so the index always
            // falls within 0 to Length minus 1.
            Source.PlayOneShot(Sounds[UnityEngine.Random.Range(0,Sounds.Length)]);
            CurrentDelay = Delay;
        }
    }
}
