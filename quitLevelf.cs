/*
 * Unity component whose Start and OnTriggerEnter handlers are both empty.
 */
using UnityEngine;
using System;

[System.Serializable]
public class quitLevelf : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void OnTriggerEnter()
    {
    }
}
