/*
 * Unity component exposing one GameObject field, code; its per-frame Update is empty.
 */
using UnityEngine;
using System;

[System.Serializable]
public class codepart : MonoBehaviour
{
    public GameObject code;

    public virtual void Update()
    {
    }
}
