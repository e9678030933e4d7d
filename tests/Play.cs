using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes the way the player does.
static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    public static void Load(int index, bool newGame = true)
    {
        if (newGame) PlayerPrefs.DeleteAll();
        Engine.Hold();
        Engine.Touch();
        Engine.Mouse = Vector2.zero;
        Engine.Log.Clear();
        SceneManager.LoadScene(index);
        Engine.Step(2);
    }

    public static void Press(KeyCode key, int frames = 1)
    {
        Engine.Hold(key);
        Engine.Step(frames);
        Engine.Hold();
        Engine.Step();
    }

    // Steps frames until the condition holds, at most max of them.
    public static bool Until(System.Func<bool> condition, int max = 600)
    {
        for (int i = 0; i < max && !condition(); i++) Engine.Step();
        return condition();
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static Transform Player { get { return GameObject.Find("Player").transform; } }

    // Stands the player in front of the object, the camera level with it.
    public static void Face(string name)
    {
        Vector3 target = GameObject.Find(name).transform.position;
        Player.position = new Vector3(target.x, target.y - 1.6f, target.z - 1.5f);
    }
}
