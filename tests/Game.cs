using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void GameStartsAtTheMenuAndNewGameLoadsTheFirstLevel()
    {
        Play.Load(0);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.True(Engine.Click("NewGame"));
        Engine.Step();
        Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(Object.FindObjectOfType<PlayerController>());
    }
}
