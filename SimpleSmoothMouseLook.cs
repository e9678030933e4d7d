using UnityEngine;

/// <summary>
/// While enabled, Mouse X turns the player about the up axis and Mouse Y pitches this object,
/// clamped, both smoothed. PlayerController switches it with enabled.
/// </summary>
public class SimpleSmoothMouseLook : MonoBehaviour {
    public Transform Player;
    public Vector2 Sensitivity = new Vector2(2f, 2f);
    public float Smoothing = 3f;
    public float ClampPitch = 80f;
    Vector2 smoothMouse;
    float pitch;

    void Update () {
        Vector2 mouse = new Vector2(Input.GetAxis("Mouse X") * Sensitivity.x, Input.GetAxis("Mouse Y") * Sensitivity.y);
        smoothMouse.x = Mathf.Lerp(smoothMouse.x, mouse.x, 1f / Smoothing);
        smoothMouse.y = Mathf.Lerp(smoothMouse.y, mouse.y, 1f / Smoothing);
        Player.Rotate(Vector3.up * smoothMouse.x);
        // Mouse up looks up, so it lowers the pitch angle.
        pitch = Mathf.Clamp(pitch - smoothMouse.y, -ClampPitch, ClampPitch);
        transform.localEulerAngles = new Vector3(pitch, 0f, 0f);
    }
}
