// Stand-in for the image effects of Unity's Standard Assets, whose rendering is not rebuilt, and
// for the save plug-in's namespace that one script names in a using. Not the real packages.
namespace UnityStandardAssets.ImageEffects
{
    public class ScreenOverlay : UnityEngine.MonoBehaviour
    {
        public float intensity;
    }

    public class ColorCorrectionCurves : UnityEngine.MonoBehaviour
    {
    }
}

namespace BayatGames.SaveGameFree
{
    // A namespace is seen from another assembly only when it holds a type.
    internal static class SaveGame
    {
    }
}
