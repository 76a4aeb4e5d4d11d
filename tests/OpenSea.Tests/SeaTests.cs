/*
 * Exercises the world map, the voyage between Santo Domingo and Port Royal, meetings at sea,
 * battles and boardings by driving a game through the Sea helpers and checking the drawn sprite
 * lines and texts. Meetings are random, so most tests loop over fresh games: Battle, WonBoarding
 * or the test's own loop starts again when the wanted ship or outcome did not turn up, and the
 * Assert.Fail after such a loop is reached only when every attempt was spent. A battle is first
 * reached through Battle or NextBattle, then played with Play and an aim such as Ram, Board,
 * Abeam, BroadsideAim or Escape. The screen Play returns tells how the battle ended. A game is
 * disposed by its test's using, or by the helper that gives up on it.
 */
using static OpenSea.Tests.GameRun;
using static OpenSea.Tests.Sea;

namespace OpenSea.Tests;

/// <summary>The world map, the voyage between the ports, meetings at sea and the battle.</summary>
public class SeaTests
{
    /// <summary>
    /// Folds the first two digit entries into a number, skipping any with a negative Digit: digits
    /// 2 and 3 give (0*10+2)*10+3 = 23, and a single kept digit reads as itself. A screen with no
    /// digits gives the seed 0, which callers filter out or compare against.
    /// </summary>
    public static int Day(List<string> screen) =>
        Digits(screen, "Sprites/interface/numbers/", 65).Take(2).Where(d => d.Digit >= 0).Aggregate(0, (n, d) => n * 10 + d.Digit);

    [Fact]
    public void TheWavesOpenTheMapAndItsCloseButtonReturnsToTheTown()
    {
        using var game = InSantoDomingo();
        var map = OpenMap(game);
        Assert.Contains("Sprites/scenes/worldMap 0,0", map);
        // The active mark sits where SantoDomingoMark clicks (521 480 is 10 px in from it), the
        // port InSantoDomingo leaves the game in.
        Assert.Contains("Sprites/interface/windows/components/activeMark 511,470", map);
        Assert.Contains("Sprites/interface/buttons/navbar/close 632,48", map);
        Assert.Contains("Sprites/interface/menuSail 100,0", map);
        // The click lands 10 px right of and below the close button drawn at 632,48.
        var town = game.Do("click 642 58", "wait 60").Screen();
        Assert.Contains("Sprites/scenes/santoDomingo 0,0", town);
        Assert.Contains("Sprites/interface/names/Santo_Domingo 620,600", town);
        Assert.DoesNotContain("Sprites/scenes/worldMap 0,0", town);
    }

    [Fact]
    public void TheVoyageTakesADayAStepAndArrivesInPortRoyalWithFreshStock()
    {
        var seen = new List<List<string>>();
        // InPortRoyal clears seen before each voyage it tries, so the list holds only the screens
        // of the voyage that arrived.
        using var game = InPortRoyal(seen: seen);
        // Distinct keeps each day's first appearance in order, and screens without digits (day 0)
        // are dropped.
        var days = seen.Select(Day).Where(d => d > 0).Distinct().ToList();
        Assert.True(days.Count >= 5, string.Join(",", days));
        // Each later distinct day must be greater than the one before it, so the calendar never
        // goes back during the voyage.
        Assert.All(days.Zip(days.Skip(1)), pair => Assert.True(pair.Second > pair.First));
        var town = game.Screen();
        Assert.Contains("Sprites/scenes/portRoyal 0,0", town);
        // The arrival day reads 23, with the month sprite for 3 beside it.
        Assert.Equal(new[] { 2, 3 }, Digits(town, "Sprites/interface/numbers/", 65).Take(2).Select(d => d.Digit));
        Assert.Contains("Sprites/interface/months/3 168,65", town);
        var store = game.Do("click 560 388", "click 320 320").Screen();
        // The figure at 600,348 is the one TradeUntil reads as a good's stock; after the arrival
        // it must lie between 50 and 99.
        Assert.InRange(Number(store, 600, 348), 50, 99);
    }

    [Fact]
    public void PortRoyalHasItsOwnBankPrayerAndTavernAndTheNewsOfFiveDaysExpire()
    {
        // A deposit and a prayer in Santo Domingo, then the voyage.
        using var game = InPortRoyal(g => g.Do("click 540 155", "click 590 368", "click 590 368", "click 330 380", "click 640 240",
                                                "click 335 235", "click 367 460", "click 640 240"));
        // Each hover label sits just above and left of its own building.
        Assert.Contains("Sprites/scenes/colonyObjects/subinterface/shipyard 240,415", game.Do("move 260 460").Screen());
        Assert.Contains("Sprites/scenes/colonyObjects/subinterface/store 545,350", game.Do("move 560 388").Screen());
        // The Santo Domingo deposit does not carry over: Port Royal's own account starts at 0.
        var bank = game.Do("click 700 284").Screen();
        Assert.Contains("Deposit: 0 gold pieces", Texts(bank));
        Assert.Contains("Your deposit in Port Royal: 100 gp", Texts(game.Do("click 590 368", "click 330 380").Screen()));
        var church = game.Do("click 640 240", "click 255 180").Screen();
        Assert.Contains("Sprites/interface/buttons/window/pray 357,450", church);
        // The tavern's news in Port Royal no longer gives the newcomer's line that a first visit
        // can show.
        var news = Texts(game.Do("click 640 240", "click 240 290", "click 530 487").Screen());
        Assert.Contains("Nothing interesting happened", news);
        Assert.DoesNotContain("I see that you are\\nnew here.", news);
    }

    [Fact]
    public void AtPeaceAMeetingOffersSailingOnAndNewsAtWarOnlyTheAttack()
    {
        bool peace = false, war = false;
        // Plays up to 40 fresh games until one peaceful and one hostile meeting have both been
        // checked.
        for (int i = 0; i < 40 && !(peace && war); i++)
        {
            using var game = InSantoDomingo();
            OpenMap(game);
            game.Do(PortRoyalMark);
            for (int step = 0; step < 12; step++)
            {
                var screen = game.Do("wait 50").Screen();
                if (!Has(screen, "windowsBg/meeting")) continue;
                var texts = Texts(screen);
                // Spain and England meet the player at peace; any other nation named must be at
                // war, as the else branch asserts.
                if (texts.Contains("Spain.") || texts.Contains("England."))
                {
                    Assert.True(Has(screen, "window/keepSailing 420,500") && Has(screen, "window/news 550,500"));
                    Assert.False(Has(screen, "window/attack"));
                    // News waits a frame, then clicks inside the news button drawn at 550,500.
                    var news = game.Do(News).Screen();
                    Assert.Contains(Texts(news), t => t is "I see that you are\\nnew here." or "Nothing interesting happened");
                    Assert.True(Has(news, "window/continueSailing 530,500"));
                    var day = Day(game.Screen());
                    // The click is inside the continueSailing button drawn at 530,500, which
                    // closes the meeting and returns to the map.
                    var after = game.Do("click 540 510", "wait 2").Screen();
                    Assert.False(Has(after, "windowsBg/meeting"));
                    Assert.True(Has(after, "Sprites/scenes/worldMap"));
                    Assert.True(Day(game.Do("wait 55").Screen()) > day);
                    peace = true;
                }
                else
                {
                    Assert.True(texts.Contains("France.") || texts.Contains("Holland.") || texts.Contains("Pirates."), string.Join("|", texts));
                    Assert.True(Has(screen, "window/attack 550,500"));
                    // The barque's cannons (5) are never stronger than a ship at war's: no sailing on.
                    Assert.False(Has(screen, "window/keepSailing"));
                    war = true;
                }
                // Only the first meeting of each game is examined; the using then disposes that
                // game before the next try.
                break;
            }
        }
        Assert.True(peace && war);
    }

    /// <summary>The cannonballs within 80 px of the player's ship: those it has just fired.</summary>
    static int Fired(List<string> screen)
    {
        // Throws when no ship is drawn, so it is called only on screens of a running battle.
        var player = Ships(screen)[0];
        // The box is square, |dx| and |dy| each under 80, not a circle; one broadside just fired
        // shows 3 balls in it.
        return screen.Where(l => l.StartsWith("Textures/cannonball ")).Select(l => Where(new List<string> { l }, "Textures/cannonball")!.Value)
                     .Count(b => Math.Abs(b.X - player.X) < 80 && Math.Abs(b.Y - player.Y) < 80);
    }

    static float Heading(GameRun game)
    {
        // FirstOrDefault gives (0,0) when a screen has no ship; the caller checks the ship count
        // afterwards before trusting the heading.
        var a = Ships(game.Screen()).FirstOrDefault();
        var b = Ships(game.Do("wait 1").Screen()).FirstOrDefault();
        // The heading is the direction the player's ship moved over one frame.
        return MathF.Atan2(b.Y - a.Y, b.X - a.X);
    }

    /// <summary>
    /// Wraps the difference into [-π, π], the short way round: from 6.2 to 0.1 is 0.1 - 6.2 = -6.1,
    /// which becomes about +0.18.
    /// </summary>
    static float Turned(float from, float to) => (float)Math.IEEERemainder(to - from, 2 * Math.PI);

    /// <summary>Sells the beef and the weapons and fills the hold with cannonballs.</summary>
    public static void StockCannonballs(GameRun game) =>
        Deal(Deal(Deal(game.Do("click 340 375"), Beef, 15, 0), Weapons, 20, 0), Cannonballs, 0, 40).Do("click 640 240");

    /// <summary>Sells the beef for twenty more weapons.</summary>
    public static void StockWeapons(GameRun game) =>
        Deal(Deal(game.Do("click 340 375"), Beef, 15, 0), Weapons, 0, 20).Do("click 640 240");

    [Fact]
    public void ThePlayerSteersWithTheArrowsAndFiresBroadsidesWhileCannonballsLast()
    {
        for (int attempt = 0; attempt < 10; attempt++)
        {
            // Battle gives null only after 200 games without a galleon or fleut at war, so the
            // NotNull below fails then.
            using var game = Battle(t => t.Contains("galleon.") || t.Contains("fleut."));
            Assert.NotNull(game);
            var start = game.Screen();
            Assert.Equal(2, Ships(start).Count);
            Assert.True(Has(start, "Sprites/interface/menuBattle 250,0") && Has(start, "Textures/stat 100,600") && Has(start, "Textures/waterTexture"));
            // The water's grid is whole, corners included.
            foreach (var corner in new[] { "-2000,-2000", "1000,-2000", "-2000,2000", "1000,2000" })
                Assert.Contains($"Textures/waterTexture {corner}", start);
            // Every battle scene draws eight clouds.
            Assert.Equal(8, start.Count(l => l.StartsWith("Textures/cloud")));
            var screen = game.Do("press A").Screen();
            Assert.Equal(3, Fired(screen));
            // A empties the port bar, which then refills 2 px an update: 129 + 2 + 2 after the press.
            Assert.Contains("Textures/right1 133,651", screen);
            // D starts the starboard bar from its empty end, 648 + 4 = 652, as A did the port bar
            // from 129, and adds three balls beside the first three.
            screen = game.Do("press D").Screen();
            Assert.Contains("Textures/right1 652,651", screen);
            Assert.Equal(6, Fired(screen));
            Assert.Contains("Textures/right1 237,651", game.Do("wait 50").Screen());
            // A pressed while the port side reloads fires nothing: its bar refills on, 2 px an update.
            Assert.Contains("Textures/right1 261,651", game.Do("press A", "wait 10").Screen());
            screen = game.Do("wait 50", "press A").Screen();
            // The battle ended early, for instance by a hit sinking a ship, so this attempt is
            // dropped.
            if (Ships(screen).Count < 2) continue;
            Assert.Equal(3, Fired(screen));
            // One cannonball is left in the hold: no more broadsides, and both bars stay empty.
            screen = game.Do("wait 110", "press D", "press A").Screen();
            if (Ships(screen).Count < 2) continue;
            Assert.Equal(0, Fired(screen));
            // 129 and 648 are the empty ends of the port and starboard bars.
            Assert.Contains("Textures/right1 129,651", screen);
            Assert.Contains("Textures/right1 648,651", screen);
            float heading = Heading(game);
            game.Do("hold Right 30");
            float right = Heading(game);
            game.Do("hold Left 30");
            float left = Heading(game);
            if (Ships(game.Screen()).Count < 2) continue;
            // Holding Right for 30 frames turns the heading by +0.45 to +0.75, about 0.015 to
            // 0.025 a frame, in line with the 0.02 a frame Play assumes; Left turns it back by the
            // same amount.
            Assert.InRange(Turned(heading, right), 0.45f, 0.75f);
            Assert.InRange(Turned(right, left), -0.75f, -0.45f);
            return;
        }
        Assert.Fail("every battle ended before the test did");
    }

    [Fact]
    public void TheShipSailsFastWithinTwoRadiansOfTheWindOnEitherSideOfHeadingZero()
    {
        // The ship turns to 1.8 off the wind, across heading 0 from it: the gap is taken the short
        // way round, so the ship runs at its full 3 a frame, not at 1.5.
        for (int attempt = 0; attempt < 20; attempt++)
        {
            using var game = Battle(t => t.Contains("barque."));
            Assert.NotNull(game);
            // Normalised into [0, 2π) so the range test below works on one interval.
            float wind = (Wind(game.Screen(), game.Do("wait 10").Screen()) + 2 * MathF.PI) % (2 * MathF.PI);
            // Keeps only winds within 1.8 of heading 0, that is up to 1.8 or from 2π - 1.8 (about
            // 4.48).
            if (wind is > 1.8f and < 2 * MathF.PI - 1.8f) continue;
            // Puts the wanted heading 1.8 from the wind across heading 0: wind 0.5 gives -1.3, and
            // wind 5.9 gives 7.7, the same as about 1.42.
            float want = wind < MathF.PI ? wind - 1.8f : wind + 1.8f;
            // Holds that heading for up to 200 frames; Play's turn is taken the short way, so 7.7
            // and 1.42 steer alike.
            var end = Play(game, 200, (p, h, e, eh, w) => (want, null));
            var from = Ships(game.Do("wait 10").Screen());
            var later = game.Do("wait 10").Screen();
            var to = Ships(later);
            // A hit lowers the top speed for good.
            if (Ships(end).Count < 2 || from.Count < 2 || to.Count < 2 || Damaged(later)) continue;
            // The ship must be sailing the wanted heading, within 0.05.
            Assert.InRange(Turned(want, Towards(from[0], to[0])), -0.05f, 0.05f);
            // Ten frames of movement must average between 2.25 and 3.01 a frame, above the 1.5 a
            // frame of sailing off the wind.
            Assert.InRange(Distance(from[0], to[0]) / 10, 2.25f, 3.01f);
            return;
        }
        Assert.Fail("every battle ended before the ship had turned");
    }

    [Fact]
    public void SinkingTheEnemyOpensTheBootyAndContinueSailsOn()
    {
        for (int attempt = 0; attempt < 10; attempt++)
        {
            using var game = Battle(t => t.Contains("barque."), StockCannonballs);
            Assert.NotNull(game);
            bool exploded = false;
            // The stop check only notes whether an explosion was ever drawn and never ends the
            // battle, which runs until a ship is gone or 8000 frames pass.
            var end = Play(game, 8000, BroadsideAim, s => { exploded |= Has(s, "Particles/explosion"); return false; });
            // A lost battle, or one that ran out of frames, opens no booty window, so this attempt
            // is dropped.
            if (!Has(end, "windowsBg/booty")) continue;
            Assert.True(exploded);
            Assert.Contains("Congratulations! You and your faithful crew \\nsank the ship. Now it's a time for a \\nbooty. Let's see what do they have...", Texts(end));
            Assert.Contains("Sprites/interface/buttons/window/continueSailingSmall 525,527", end);
            var map = game.Do(ContinueAfterBooty).Do("wait 60").Screen();
            Assert.False(Has(map, "windowsBg/booty"));
            // After the booty the voyage goes on, and a new meeting may show up at once.
            Assert.True(Has(map, "Sprites/scenes/worldMap") || Has(map, "windowsBg/meeting"));
            // The day read 60 frames on must exceed the day shown with the booty.
            Assert.True(Day(game.Do("wait 60").Screen()) > Day(end));
            return;
        }
        Assert.Fail("no barque was sunk");
    }

    /// <summary>
    /// Boards a ship at war that the meeting accepts and plays the boarding to its end: the
    /// game with the booty window open, or null when every boarding was lost.
    /// </summary>
    public static GameRun WonBoarding(Func<List<string>, bool> meeting, Action<GameRun> prepare, List<string> crews = null)
    {
        // Tries up to 40 battles; a game whose boarding was not won is disposed here, while a won
        // one is handed to the caller, who owns it.
        for (int attempt = 0; attempt < 40; attempt++)
        {
            var game = Battle(meeting, prepare);
            // Battle already spent 200 games without a fitting meeting, so further tries are
            // skipped.
            if (game == null) return null;
            // Board returns once fewer than two ships are drawn, which a boarding causes, or after
            // 2000 frames.
            var screen = Board(game);
            // Polls every 60 frames, at most 60 times, while the boarding window is up and neither
            // the booty nor the game over picture shows; crews gets each poll's texts.
            for (int i = 0; i < 60 && Has(screen, "windowsBg/boarding") && !Has(screen, "windowsBg/booty") && !Has(screen, "gameOver"); i++)
            {
                crews?.Add(string.Join(",", Texts(screen)));
                screen = game.Do("wait 60").Screen();
            }
            if (Has(screen, "windowsBg/booty")) return game;
            game.Dispose();
        }
        return null;
    }

    [Fact]
    public void RammingTheEnemyBoardsItTheCrewsFightAndTheWinnerTakesTheBooty()
    {
        var crews = new List<string>();
        using var game = WonBoarding(t => t.Contains("barque."), StockWeapons, crews);
        Assert.NotNull(game);
        // At least three different text readings during the fight show the crews changing as they
        // fight.
        Assert.True(crews.Distinct().Count() > 2, string.Join(" | ", crews));
        var screen = game.Screen();
        // No ship is drawn once the boarding has been won.
        Assert.Empty(Ships(screen));
        Assert.Contains("Congratulations! You and your faithful crew \\nwon the boarding battle. Now it's a time for a \\nbooty. Let's see what do they have...", Texts(screen));
        var map = game.Do(ContinueAfterBooty).Do("wait 60").Screen();
        Assert.True(Has(map, "Sprites/scenes/worldMap") || Has(map, "windowsBg/meeting"));
        Assert.True(Day(game.Do("wait 60").Screen()) > Day(screen));
    }

    [Fact]
    public void LosingTheBoardingShowsTheGameOverPicture()
    {
        for (int attempt = 0; attempt < 10; attempt++)
        {
            using var game = Battle(t => t.Contains("galleon."));
            Assert.NotNull(game);
            // Ramming a galleon must start a boarding; otherwise this battle is dropped.
            if (!Has(Ram(game), "windowsBg/boarding")) continue;
            var screen = game.Screen();
            // Waits up to 40 times 60 frames for the game over picture.
            for (int i = 0; i < 40 && !Has(screen, "gameOver"); i++) screen = game.Do("wait 60").Screen();
            // A booty window means the boarding was won, which is not what this test wants.
            if (Has(screen, "windowsBg/booty")) continue;
            Assert.Contains("Sprites/interface/gameOver 300,300", screen);
            Assert.Contains("\"0\" 381,405", screen);
            return;
        }
        Assert.Fail("no boarding was lost");
    }

    [Fact]
    public void SailingOutOfTheBattleAreaReturnsToTheMap()
    {
        for (int attempt = 0; attempt < 10; attempt++)
        {
            using var game = Battle(t => t.Contains("galleon.") || t.Contains("fleut."));
            Assert.NotNull(game);
            // Steers heading 0 for up to 1500 frames; Play returns once fewer than two ships are
            // drawn.
            var end = Play(game, 1500, (p, h, e, eh, w) => (0, null));
            // Still two ships means the area was not left in time, and a boarding means the enemy
            // caught the player.
            if (Ships(end).Count == 2 || Has(end, "windowsBg/boarding")) continue;
            var map = game.Do("wait 60").Screen();
            Assert.True(Has(map, "Sprites/scenes/worldMap") || Has(map, "windowsBg/meeting"));
            // No water texture is drawn once the battle scene is gone.
            Assert.False(Has(map, "Textures/waterTexture"));
            Assert.Contains("Sprites/interface/menuSail 100,0", map);
            // The voyage goes on to Port Royal, a day a step: the other mark starts no second
            // voyage beside it.
            if (!Has(map, "components/mark 511,470")) continue;
            var seen = new List<List<string>>();
            // Sails up to 60 steps of 50 frames after clicking Santo Domingo's mark, recording
            // each screen, until Port Royal's badge shows.
            Sail(game.Do(SantoDomingoMark), s => { seen.Add(s); return Has(s, "names/portRoyalBadge"); }, 60);
            Assert.DoesNotContain(seen, s => Has(s, "routes/PortRoyalToSantoDomingo"));
            // Between steps 50 frames apart the day grows by 0 or 1.
            Assert.All(seen.Zip(seen.Skip(1)), pair => Assert.InRange(Day(pair.Second) - Day(pair.First), 0, 1));
            return;
        }
        Assert.Fail("every battle ended otherwise");
    }

    [Fact]
    public void BoardingAFrenchShipOnTheGovernorsMissionEarnsTheRewardAtTheNextVisit()
    {
        for (int attempt = 0; attempt < 5; attempt++)
        {
            // The prepare step buys weapons, then makes the clicks in Santo Domingo that take on
            // the mission before setting sail.
            using var game = WonBoarding(t => t.Contains("France.") && !t.Contains("galleon."), g =>
            {
                StockWeapons(g);
                g.Do("click 600 225", "click 588 360", "click 575 470", "click 640 240");
            });
            Assert.NotNull(game);
            // The won boarding of a French ship writes a logbook entry.
            Assert.Contains("New entry in the logbook", Texts(game.Screen()));
            // The voyage resumes after the booty and must reach Port Royal within 60 steps;
            // otherwise the attempt is dropped.
            if (!Voyage(game.Do(ContinueAfterBooty), "names/portRoyalBadge")) continue;
            OpenMap(game.Do("wait 60"));
            // The reward is paid at the next visit to Santo Domingo, so the game sails back there.
            if (!Voyage(game.Do(SantoDomingoMark), "names/Santo_Domingo")) continue;
            var screen = game.Do("wait 60", "click 645 61", "wait 120", "click 350 290", "click 350 290").Screen();
            Assert.Contains("Sink a ship", Texts(screen));
            // The money before the reward, so the payment can be checked as a difference.
            int money = Money(screen);
            screen = game.Do("click 640 240", "wait 120", "click 600 225").Screen();
            Assert.Contains("Well done! Here is your reward.", Texts(screen));
            // The reward adds exactly 1000.
            Assert.Equal(money + 1000, Money(screen));
            screen = game.Do("click 640 240", "click 600 225").Screen();
            Assert.Contains("I will pay you 1000 gold pieces\\nif you sink a French ship.", Texts(screen));
            // Asking again brings the offer anew but no second payment.
            Assert.Equal(money + 1000, Money(screen));
            return;
        }
        Assert.Fail("no voyage home after the French ship");
    }

    public static bool NextBattle(GameRun game, Func<List<string>, bool> meeting)
    {
        // Sail stops only at an attack window whose texts the meeting accepts; rejected ships at
        // war are still attacked by Sail and fled from, so one call may play other battles first.
        // False when the game was lost or 3000 steps passed.
        if (!Sail(game, s => Has(s, "window/attack") && meeting(Texts(s)))) return false;
        game.Do(Attack).Do("wait 60");
        return true;
    }

    /// <summary>
    /// Any cannonball counts; with aims that never fire, such as Abeam's, every ball drawn is the
    /// enemy's.
    /// </summary>
    static bool EnemyFired(List<string> screen) => Ships(screen).Count == 2 && Has(screen, "Textures/cannonball ");

    [Fact]
    public void TheEnemyFiresWhenThePlayerIsInItsRangeAndASecondBattlePlaysLikeTheFirst()
    {
        for (int attempt = 0; attempt < 30; attempt++)
        {
            using var game = Battle(t => t.Contains("barque."));
            Assert.NotNull(game);
            // Abeam stops at the first screen showing a cannonball; if none showed, or the battle
            // ended first, the attempt is dropped.
            if (!EnemyFired(Abeam(game, 3000, EnemyFired))) continue;
            // Out of the battle area, then on to the next barque.
            if (Ships(Play(game, 3000, Escape)).Count == 2) continue;
            if (!NextBattle(game, t => t.Contains("barque."))) continue;
            var first = game.Screen();
            var later = game.Do("wait 10").Screen();
            Assert.True(2 == Ships(later).Count, string.Join("\n", first.Concat(later).Where(l => !l.Contains("water") && !l.Contains("track"))));
            // The enemy of the second battle moves within 10 frames rather than standing still.
            Assert.NotEqual(Ships(first)[1], Ships(later)[1]);
            Assert.All(Ships(later), s => Assert.True(float.IsFinite(s.X) && float.IsFinite(s.Y)));
            // Clouds drift 0.3 an update along the wind.
            var (c0, c1) = Cloud(first, later);
            // Over the 10 frames between the two screens that drift comes to 3 px.
            Assert.InRange(Distance(c0, c1), 2.9f, 3.1f);
            // The second enemy must fire too, as the first did.
            var fired = Abeam(game, 3000, EnemyFired);
            if (Ships(fired).Count < 2) continue;
            Assert.True(EnemyFired(fired));
            return;
        }
        Assert.Fail("no two battles with barques were played to the end");
    }

    /// <summary>Where the first cloud drawn is on each of the two screens.</summary>
    static ((float X, float Y) From, (float X, float Y) To) Cloud(List<string> first, List<string> later)
    {
        var cloud = first.First(l => l.StartsWith("Textures/cloud"));
        // The sprite name without its position: "Textures/cloud2 10,20" gives "Textures/cloud2",
        // which is then looked up on both screens.
        var name = cloud[..cloud.LastIndexOf(' ')];
        return (Where(first, name)!.Value, Where(later, name)!.Value);
    }

    /// <summary>The wind, as a cloud drifts along it between the two screens.</summary>
    static float Wind(List<string> first, List<string> later)
    {
        // Unlike the wind Play tracks, this angle is not normalised: it lies in (-π, π], so
        // callers wrap it or compare it through Turned.
        var (from, to) = Cloud(first, later);
        return Towards(from, to);
    }

    /// <summary>
    /// Whether the enemy sailed with the wind (as the clouds drift) between the two screens, and
    /// not at the player, as a boarding ship does.
    /// </summary>
    static bool RunsBeforeTheWind(List<string> first, List<string> later)
    {
        // The enemy is the second ship drawn on each screen.
        var (from, to) = (Ships(first)[1], Ships(later)[1]);
        float heading = Towards(from, to);
        // The enemy's course must lie within 0.05 of the wind and more than 0.3 off the bearing to
        // the player on both screens.
        return Math.Abs(Turned(Wind(first, later), heading)) < 0.05f &&
               Math.Abs(Turned(Towards(from, Ships(first)[0]), heading)) > 0.3f && Math.Abs(Turned(Towards(to, Ships(later)[0]), heading)) > 0.3f;
    }

    [Fact]
    public void AShipRunningBeforeTheWindSailsOnInTheNextBattleToo()
    {
        // A galleon (cannons 20, health 500) makes a barque (cannons 5, health 100, no more hands
        // than the 50 the player starts with) run before the wind instead of fighting. Caravels
        // and fleuts, which may have more hands, are left sailing; galleons are escaped from, and
        // a weapon for each hand wins a boarding. The galleon circles, clear of a runner, until it
        // has run out of the battle area; then the next enemy that runs must sail as well.
        for (int attempt = 0; attempt < 10; attempt++)
        {
            using var game = InSantoDomingo();
            // Trades until the balance reaches 10000 gold; a lost game or one that never got there
            // is dropped.
            if (!TradeUntil(game, 10000)) continue;
            var store = Has(game.Screen(), "names/portRoyalBadge") ? "click 560 388" : "click 340 375";
            // The clicks before the store leave the player with a galleon, as the next check
            // shows, and then 50 weapons are bought.
            Deal(game.Do("click 260 460", "click 580 340", "click 320 500", "click 640 240", store), Weapons, 0, 50).Do("click 640 240");
            Assert.Contains("galleon", Texts(game.Do("click 788 56", "wait 120").Screen()));
            OpenMap(game.Do("click 640 240", "wait 120"));
            // The active mark at 511,470 means the game is in Santo Domingo, so it heads for Port
            // Royal, and otherwise the other way.
            game.Do(Has(game.Screen(), "activeMark 511,470") ? PortRoyalMark : SantoDomingoMark);
            bool ranOut = false;
            // Takes up to 40 battles with barques or galleons; Sail attacks and flees from other
            // ships at war on the way.
            for (int battle = 0; battle < 40 && NextBattle(game, t => t.Contains("barque.") || t.Contains("galleon.")); battle++)
            {
                var first = game.Screen();
                var later = game.Do("wait 30").Screen();
                // No position or text drawn during the first 30 frames may be NaN.
                Assert.DoesNotContain(first.Concat(later), l => l.Contains("NaN"));
                Assert.Equal(2, Ships(first).Count);
                // A battle already over after 30 frames ends this attempt.
                if (Ships(later).Count < 2) break;
                bool runs = RunsBeforeTheWind(first, later);
                // A runner met right after one that ran out of the area must keep sailing with the
                // wind.
                if (runs && ranOut)
                {
                    var (from, to) = (Ships(first)[1], Ships(later)[1]);
                    // Over 30 frames it covers between 30 × 1.5 = 45 and 30 × 3.01 ≈ 90.3.
                    Assert.InRange(Distance(from, to), 30 * 1.5f, 30 * 3.01f);
                    return;
                }
                // Against a runner the player circles by steering 0.1 past its own heading and
                // turns away when closer than 100; from anything else it escapes the area.
                var end = runs ? Play(game, 3000, (p, h, e, eh, w) => (Distance(p, e) < 100 ? Towards(e, p) : h + 0.1f, null)) : Play(game, 3000, Escape);
                // Reset on every battle, so the runner checked above must come in the battle right
                // after the one that ran out.
                ranOut = runs && Ships(end).Count == 0 && !Has(end, "windowsBg/boarding");
            }
        }
        Assert.Fail("no two enemies in a row ran before the wind");
    }
}
