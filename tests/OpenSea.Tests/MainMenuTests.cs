/*
 * Checks that a new game draws the main menu's sprites at their positions, and that a click inside
 * the quit button ends the game by itself with code 0 and empty error output.
 */
namespace OpenSea.Tests;

public class MainMenuTests
{
    [Fact]
    public void StartShowsTheMainMenuAndQuitEndsTheGame()
    {
        using var game = new GameRun();
        var menu = game.Do("wait 60").Screen();
        foreach (var drawn in new[] { "MainMenu/bg 0,0", "MainMenu/logo 50,50", "MainMenu/lh 410,70",
                     "Sprites/interface/buttons/mainMenu/newGame 70,260", "Sprites/interface/buttons/mainMenu/quit 70,370" })
            Assert.Contains(drawn, menu);
        Assert.True(game.Do("click 80 380").EndsByItself());
        var (code, errors) = game.End();
        Assert.Equal(0, code);
        Assert.Equal("", errors);
    }
}
