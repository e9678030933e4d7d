/*
 * Rocks this object back and forth around Z, reversing direction whenever the accumulated rotation
 * exceeds Max degrees.
 */
using UnityEngine;

public class RotateUI : MonoBehaviour
{
    public float Speed = 2;
    public float Max = 1;
    public float Duration;

    void Update()
    {
        transform.Rotate(0, 0, Time.deltaTime * Speed);
        Duration += Time.deltaTime * Speed;
        if (Mathf.Abs(Duration) > Max)
        {
            Speed = Speed * (-1);
            Duration = 0;
        }

    }
}
