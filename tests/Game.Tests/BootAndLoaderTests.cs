/*
 * Checks the scenes that route between levels. The boot script loads build index 1, and the loader
 * maps GScript.sceneNumber to a build index (26 to 2, 1 to 11, 64 to 10) but does nothing for 0.
 * The keeper objects outlive a scene load while other objects are destroyed, and escape returns to
 * LevelLoader.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class BootAndLoaderTests : EngineTest
{
    [Fact]
    public void BootSceneJumpsToBuildIndexOne()
    {
        Spawn<loadFirst>();
        Engine.Step();
        Assert.Equal(new[] { "1" }, Engine.LoadedScenes);
    }

    [Theory]
    [InlineData(26, "2")]
    [InlineData(1, "11")]
    [InlineData(64, "10")]
    public void LoaderSceneLoadsTheMappedBuildIndex(int level, string index)
    {
        GScript.sceneNumber = level;
        Spawn<emptyScene>();
        Engine.Step();
        Assert.Equal(new[] { index }, Engine.LoadedScenes);
    }

    [Fact]
    public void LoaderSceneStaysForAnUnmappedLevel()
    {
        GScript.sceneNumber = 0;
        Spawn<emptyScene>();
        // Three frames with nothing loaded show the loader doesn't act late for an unmapped level.
        Engine.Step(3);
        Assert.Empty(Engine.LoadedScenes);
    }

    [Fact]
    public void LevelNumberSurvivesTheSceneLoad()
    {
        GScript keeper = Spawn<GScript>();
        Spawn<DonotDestroy>("Music");
        var other = new GameObject("level prop");
        Engine.Step();
        Application.LoadLevel(2);
        Engine.Step();
        Assert.True(keeper);
        Assert.NotNull(GameObject.Find("Music"));
        Assert.False(other);
    }

    [Fact]
    public void EscapeGoesBackToTheLevelLoader()
    {
        Spawn<BackToMenu>();
        Engine.Step(5);
        Assert.Empty(Engine.LoadedScenes);
        Engine.PressKey("escape");
        Engine.Step();
        Assert.Equal(new[] { "LevelLoader" }, Engine.LoadedScenes);
    }
}
