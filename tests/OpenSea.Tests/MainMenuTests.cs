namespace OpenSea.Tests;

public class MainMenuTests
{
    [Fact]
    public void StartShowsTheMainMenuAndQuitEndsTheGame()
    {
        var run = GameRun.Play("wait 60", "screen", "click 80 380", "wait 5", "screen");
        Assert.Single(run.Screens);
        foreach (var drawn in new[] { "MainMenu/bg 0,0", "MainMenu/logo 50,50", "MainMenu/lh 410,70",
                     "Sprites/interface/buttons/mainMenu/newGame 70,260", "Sprites/interface/buttons/mainMenu/quit 70,370" })
            Assert.Contains(drawn, run.Screen);
        Assert.Equal(0, run.ExitCode);
        Assert.Equal("", run.Errors);
    }
}
