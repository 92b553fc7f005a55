using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class SmokeChapter : World
{
    [Fact]
    public void ChapterSceneGetsItsHud()
    {
        Engine.RegisterScene("Chapter01_01", () => Host.Chapter("NICO"));
        Global.LoadScene(SceneType.Chapter01_01);
        Engine.Run(0.1f);
        Assert.NotNull(GameScreen.Instance);
        Assert.NotNull(InventoryManager.GetItem("NICO_Mobile"));
        MovePlayer.SetSpeed(3);
        GameScreen.Instance.OnButtonRight_Down();
        Engine.Run(1f);
        Assert.True(GameObject.Find("NICO").transform.position.x > 0);
    }
}
