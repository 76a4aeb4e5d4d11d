/*
 * Runs the game as a process through GameRun and checks what its frames drew: the intro and the
 * arrival in Santo Domingo, the navbar's sliding windows, the logbook and the inventory, the main
 * menu's resume, the money and date display moving with the navbar, and the year turning over.
 * Each test types move, click, wait and press commands into a game, then compares the lines from
 * Screen() with expected asset names, quoted texts and positions. Waits of 120 frames after
 * opening or closing a window let it finish sliding before the next screen or click.
 */
using static OpenSea.Tests.GameRun;
using static OpenSea.Tests.Sea;

namespace OpenSea.Tests;

/// <summary>The intro, the navbar's windows, the menu, and the money and date display.</summary>
public class InterfaceTests
{
    /// <summary>
    /// Click position that closes whichever navbar window is open; the tests wait 120 frames after
    /// it so the window has gone before the next click.
    /// </summary>
    const string Close = "click 640 240";

    /// <summary>
    /// Gives the date digits on row 65 from left to right, then each month sprite's number plus
    /// 100. For example, "Sprites/interface/months/3 168,65" splits on '/' to "3 168,65", then on a
    /// space to 3, giving 103, so a month can't be mistaken for a digit.
    /// </summary>
    static List<int> Date(List<string> screen) =>
        Digits(screen, "Sprites/interface/numbers/", 65).Select(d => d.Digit)
            .Concat(screen.Where(l => l.StartsWith("Sprites/interface/months/")).Select(l => 100 + int.Parse(l.Split('/')[3].Split(' ')[0]))).ToList();

    [Fact]
    public void NewGamePlaysTheHarbourIntroAndEnterLeadsToSantoDomingo()
    {
        using var game = new GameRun();
        // The click at 80,270 comes 60 frames after start-up and starts a new game; the intro must
        // then show no main-menu art.
        var intro = game.Do("wait 60", "click 80 270", "wait 60").Screen();
        Assert.DoesNotContain(intro, l => l.StartsWith("MainMenu/") || l.Contains("mainMenu/"));
        Assert.DoesNotContain("Textures/enter 100,600", intro);
        // The camera dollies back 0.3 an update from 140 to 400, then asks for Enter.
        Assert.DoesNotContain("Textures/enter 100,600", game.Do("wait 800").Screen());
        // 260 units at 0.3 an update take about 867 updates; the intro has run about 862 frames at
        // the wait 800 check and about 932 after wait 70, so the Enter prompt is absent at the
        // first check and present at the second.
        Assert.Contains("Textures/enter 100,600", game.Do("wait 70").Screen());
        var town = game.Do("press Enter", "wait 120").Screen();
        Assert.DoesNotContain("Textures/enter 100,600", town);
        Assert.Contains("Sprites/scenes/santoDomingo 0,0", town);
        Assert.Contains("Sprites/interface/menu 0,0", town);
        foreach (var button in new[] { "menu_cargo 573,47", "menu_relations 705,48", "menu_logbook 635,51", "menu_ship 778,46", "menu_inventory 502,52", "menu_menu 830,48" })
            Assert.Contains("Sprites/interface/buttons/navbar/" + button, town);
        // A new game starts with 1000 in money.
        Assert.Equal(1000, Money(town));
        // Read as day 15, year 1667 and month 103, that is, March.
        Assert.Equal(new[] { 1, 5, 1, 6, 6, 7, 103 }, Date(town));
    }

    [Fact]
    public void CargoRelationsAndShipWindowsSlideUpShowTheirFiguresAndClose()
    {
        using var game = InSantoDomingo();
        // After 20 frames the cargo window is still low, at y 626; after 120 frames it has risen
        // to 176, a slide of 450 pixels.
        var sliding = game.Do("click 583 57", "wait 20").Screen();
        Assert.Contains("Sprites/interface/windowsBg/cargo 250,626", sliding);
        var cargo = game.Do("wait 100").Screen();
        Assert.Contains("Sprites/interface/windowsBg/cargo 250,176", cargo);
        // Texts come in draw order, one weight per cargo line.
        Assert.Equal(new[] { "0 kg", "0 kg", "15 kg", "0 kg", "0 kg", "0 kg", "20 kg", "10 kg" }, Texts(cargo));
        var relations = game.Do(Close, "wait 120", "click 715 58", "wait 120").Screen();
        Assert.DoesNotContain(relations, l => l.Contains("windowsBg/cargo"));
        Assert.Contains("\"Peace\" 407,356", relations);
        Assert.Contains("\"War\" 415,449", relations);
        Assert.Contains("\"Peace\" 588,356", relations);
        Assert.Contains("\"War\" 596,449", relations);
        var ship = game.Do(Close, "wait 120", "click 788 56", "wait 120").Screen();
        foreach (var text in new[] { "50 / 50", "100 / 100", "45 / 50", "5", "barque" })
            Assert.Contains(text, Texts(ship));
        var closed = game.Do(Close, "wait 120").Screen();
        Assert.DoesNotContain(closed, l => l.Contains("windowsBg/"));
        // Once every window is closed, hovering at 540,155 draws the bank's subinterface sprite at
        // 529,180.
        Assert.Contains("Sprites/scenes/colonyObjects/subinterface/bank 529,180", game.Do("move 540 155").Screen());
    }

    [Fact]
    public void LogbookListsSubjectsShowsTheirTextAndPagesPastFour()
    {
        using var game = InSantoDomingo();
        var list = game.Do("click 645 61", "wait 120").Screen();
        Assert.Equal(new[] { "About", "Technical support", "Guide", "Arriving at Santo Domingo" }, Texts(list));
        // Four subjects fit on one page, so neither paging button is drawn.
        Assert.DoesNotContain(list, l => l.Contains("window/forward") || l.Contains("window/backward"));
        // y 396 is just below the Guide row drawn at y 390.
        var log = game.Do("click 310 396").Screen();
        Assert.Single(Texts(log), t => t.StartsWith("In the town you can access the"));
        Assert.Contains("Sprites/interface/buttons/window/backToLogbook 300,496", log);
        // 310,506 lies on the backToLogbook button drawn at 300,496, which returns to the list of
        // four.
        Assert.Equal(4, Texts(game.Do("click 310 506").Screen()).Count);
        // The governor's mission adds a fifth subject: forward and backward page through them.
        game.Do(Close, "wait 120", "click 600 225", "click 588 360", "click 575 470", Close, "click 645 61", "wait 120");
        Assert.Contains("Sprites/interface/buttons/window/forward 340,276", game.Screen());
        var next = game.Do("click 350 290").Screen();
        // The second page starts from the second subject, so its rows shift up by one.
        foreach (var row in new[] { "\"Technical support\" 305,310", "\"Guide\" 305,350", "\"Arriving at Santo Domingo\" 305,390", "\"Sink a french ship\" 305,430" })
            Assert.Contains(row, next);
        Assert.DoesNotContain(next, l => l.StartsWith("\"About\""));
        Assert.Contains("Sprites/interface/buttons/window/backward 300,276", next);
        Assert.DoesNotContain(next, l => l.Contains("window/forward"));
        var back = game.Do("wait 1", "click 310 290").Screen();
        Assert.Contains("\"About\" 305,310", back);
        Assert.DoesNotContain(back, l => l.StartsWith("\"Sink a french ship\""));
    }

    [Fact]
    public void InventoryShowsTheItemsTheirTextsAndTheDocumentAfterALetter()
    {
        using var game = InSantoDomingo();
        var grid = game.Do("click 512 62", "wait 120").Screen();
        // Eight slots: four items, then four shown as Empty.
        Assert.Equal(new[] { "Parrot", "Book", "Mixture", "Map", "Empty", "Empty", "Empty", "Empty" }, Texts(grid));
        var info = game.Do("click 310 320").Screen();
        Assert.Equal(new[] { "A parrot which you found in the jungle." }, Texts(info));
        Assert.Equal(8, Texts(game.Do("click 310 506").Screen()).Count);
        // x 580 picks the Map, fourth in draw order, just as x 310 picks the Parrot, first.
        Assert.Equal(new[] { "The map of the Caribbean Sea." }, Texts(game.Do("click 580 320").Screen()));
        // These clicks at the governor give the letter; after 200 frames the inventory is opened
        // again.
        game.Do("click 310 506", Close, "wait 120", "click 600 225", "click 588 360", Close, "wait 200", "click 512 62", "wait 120");
        Assert.Equal(new[] { "Parrot", "Book", "Mixture", "Map", "Document", "Empty", "Empty", "Empty" }, Texts(game.Screen()));
        // 310,420 is the first column of the second row, where the Document now sits as the fifth
        // item.
        Assert.StartsWith("A Spanish letter of marque.", Texts(game.Do("click 310 420").Screen()).Single());
    }

    [Fact]
    public void MenuLeadsToTheMainMenuAndResumeReturnsToTheTownAsItWas()
    {
        using var game = InSantoDomingo();
        // These clicks spend money and load 1 kg of cargo before closing, so that resuming has
        // changed state to keep.
        var before = game.Do("click 340 375", "click 320 320", "click 320 350", "click 640 240").Screen();
        var menu = game.Do("click 840 58", "wait 120").Screen();
        Assert.Contains("Sprites/interface/buttons/mainMenu/resumeGame 70,260", menu);
        Assert.Contains("MainMenu/bg 0,0", menu);
        // The main menu hides the town and the money and date digits.
        Assert.DoesNotContain(menu, l => l.Contains("santoDomingo") || l.Contains("numbers/"));
        var town = game.Do("click 80 270", "wait 120").Screen();
        Assert.Contains("Sprites/scenes/santoDomingo 0,0", town);
        Assert.Equal(Money(before), Money(town));
        Assert.True(Money(town) < 1000);
        Assert.Equal(Date(before), Date(town));
        // The cargo bought before the menu is still there after resume.
        Assert.Equal("1 kg", Texts(game.Do("click 583 57", "wait 120").Screen())[0]);
    }

    static void AssertShifted(List<string> screen, int indent)
    {
        // All six money places, the empty ones too, and the date start at the navbar's indent.
        Assert.Equal(Enumerable.Range(0, 6).Select(i => 310f + indent + 24 * i), Digits(screen, "Sprites/interface/numbers/", 62).Select(d => d.X));
        // With indent 100 the money places are at x 410, 434, 458, 482, 506 and 530, the date's
        // first digit at 215 and the March sprite at 268,65.
        Assert.Equal(115f + indent, Digits(screen, "Sprites/interface/numbers/", 65)[0].X);
        Assert.Contains($"Sprites/interface/months/3 {168 + indent},65", screen);
    }

    [Fact]
    public void MoneyAndDateMoveWithTheNavbarOnTheMapAndInBattle()
    {
        using (var game = InSantoDomingo())
        {
            AssertShifted(game.Screen(), 0);
            var map = OpenMap(game);
            Assert.Contains("Sprites/interface/menuSail 100,0", map);
            AssertShifted(map, 100);
            // A click at 642,58 followed by 60 frames puts the display back at indent 0.
            AssertShifted(game.Do("click 642 58", "wait 60").Screen(), 0);
        }
        using var battle = Battle(t => true);
        Assert.NotNull(battle);
        var screen = battle.Screen();
        Assert.Contains("Sprites/interface/menuBattle 250,0", screen);
        AssertShifted(screen, 250);
    }

    [Fact]
    public void DecemberIsFollowedByJanuaryOfTheNextYear()
    {
        // From 15 March, sailing to and fro until the new year.
        for (int attempt = 0; attempt < 15; attempt++)
        {
            using var game = InSantoDomingo();
            SeaTests.StockWeapons(game);
            OpenMap(game);
            List<string> december = null, january = null;
            // When Sail gives false, this game is dropped and a new one is started, up to 15
            // times.
            if (!Sail(game.Do(PortRoyalMark), s =>
                {
                    // The trailing space keeps "months/1 " from matching months 10, 11 or 12.
                    if (Has(s, "Sprites/interface/months/12 ")) december = s;
                    if (Has(s, "Sprites/interface/months/1 ")) january = s;
                    return january != null;
                }, 5000)) continue;
            Assert.NotNull(december);
            // After the two day digits come the year, 1667 in December and 1668 in January, and
            // January's month value is 101.
            Assert.Equal(new[] { 1, 6, 6, 7 }, Date(december).Skip(2).Take(4));
            Assert.Equal(new[] { 1, 6, 6, 8, 101 }, Date(january).Skip(2));
            return;
        }
        Assert.Fail("no game sailed into the new year");
    }
}
