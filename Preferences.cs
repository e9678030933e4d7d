/*
 * On Start, restores the saved sensitivity, image-effect state and quality level into the live
 * player, camera and QualitySettings. The UI callbacks then change those values live, and
 * SavePrefs writes the current values back to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.ImageEffects;

public class Preferences : MonoBehaviour {
    public ColorCorrectionCurves PlayerCamera;
    public PlayerController Player;
    public Slider Sensitivity;
    int Quality;

     void Start()
    {
        PlayerCamera = FindObjectOfType<ColorCorrectionCurves>();
        Player = FindObjectOfType<PlayerController>();
        // Effects and quality are restored only when "Sens" exists, since SavePrefs writes all
        // three together.
        if (PlayerPrefs.HasKey("Sens"))
        {
            Player.sens =  PlayerPrefs.GetFloat("Sens");
            Sensitivity.value = Player.sens;
            
            float EnableDisable;
            EnableDisable = PlayerPrefs.GetFloat("ImageEffects");
            // A stored 0 disables the effects; any other value enables them.
            if(EnableDisable == 0)
            {
                PlayerCamera.enabled = false;
            }
            else
            {
                PlayerCamera.enabled = true;

            }
            QualitySettings.SetQualityLevel(PlayerPrefs.GetInt("QualityLevel"), true);
        }
        // Holds the current level so SavePrefs writes it even if ChangeQuality was never called.
        Quality = QualitySettings.GetQualityLevel();
    }
    public void ChangeQuality(int v)
    {
        QualitySettings.SetQualityLevel(v, true);
        Quality = v;
    }
    public void ChangeSens(float s)
    {
        Player.sens = s;
    }
    public void CameraEffects(bool c)
    {
      if(PlayerCamera)
       PlayerCamera.enabled = c;
    }
   public void SavePrefs()
    {
        PlayerPrefs.SetFloat("Sens",Player.sens);
        if (PlayerCamera.enabled)
        {
            PlayerPrefs.SetFloat("ImageEffects",1);
        }
        else
        {
            PlayerPrefs.SetFloat("ImageEffects", 0);
        }
        PlayerPrefs.SetInt("QualityLevel", Quality);
    }
}
