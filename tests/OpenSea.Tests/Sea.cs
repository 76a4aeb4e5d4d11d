using static OpenSea.Tests.GameRun;

namespace OpenSea.Tests;

/// <summary>
/// Sailing and fighting as a player does: reads the ships' positions off the screen and answers
/// with the keys, one short step at a time.
/// </summary>
static class Sea
{
    /// <summary>A button that has just shown takes no click until a frame has passed with the mouse up.</summary>
    public static readonly string[] KeepSailing = { "wait 1", "click 430 510" }, Attack = { "wait 1", "click 560 510" },
        News = { "wait 1", "click 560 510" }, ContinueAfterBooty = { "wait 1", "click 535 537" };
    public const string PortRoyalMark = "click 410 502", SantoDomingoMark = "click 521 480";

    /// <summary>The goods in a store's list.</summary>
    public const string Beef = "click 495 320", Weapons = "click 495 420", Cannonballs = "click 580 420", Coconut = "click 580 320", Fruits = "click 410 420";

    /// <summary>In a store's list: picks the good, sells, then buys, one a click, and goes back to the list.</summary>
    public static GameRun Deal(GameRun game, string good, int sell, int buy) =>
        game.Do(good).Do(Enumerable.Repeat("click 320 318", sell).Concat(Enumerable.Repeat("click 320 350", buy)).Append("click 310 540").ToArray());

    public static bool Has(List<string> screen, string part) => screen.Any(l => l.Contains(part));

    /// <summary>Whether the health bar shows a hit: it ends short of where a first battle starts it.</summary>
    public static bool Damaged(List<string> screen) => Where(screen, "Textures/right2") is { X: < 414 };

    /// <summary>In a town: clicks the waves, wherever they bob, and waits for the map.</summary>
    public static List<string> OpenMap(GameRun game)
    {
        var screen = game.Screen();
        var wave = Where(screen, "Textures/wave") ?? Where(screen, "Textures/wave2");
        return game.Do($"click 5 {(int)wave!.Value.Y + 12}", "wait 60").Screen();
    }

    /// <summary>The player's ship, then the enemy's, as the battle camera shows them.</summary>
    public static List<(float X, float Y)> Ships(List<string> screen) =>
        screen.Where(l => l.StartsWith("Textures/ship ")).Select(l => Where(new List<string> { l }, "Textures/ship")!.Value).ToList();

    /// <summary>
    /// Starts games, stocks them with prepare, and sails from Santo Domingo towards Port Royal,
    /// keeping on past peaceful meetings, until a ship at war is met that meeting accepts; then
    /// attacks it. Null when none turned up.
    /// </summary>
    public static GameRun Battle(Func<List<string>, bool> meeting, Action<GameRun> prepare = null)
    {
        for (int i = 0; i < 200; i++)
        {
            var game = InSantoDomingo();
            prepare?.Invoke(game);
            OpenMap(game);
            game.Do(PortRoyalMark);
            for (int step = 0; step < 12; step++)
            {
                var screen = game.Do("wait 50").Screen();
                if (Has(screen, "window/attack"))
                {
                    if (!meeting(Texts(screen))) break;
                    game.Do(Attack).Do("wait 60");
                    return game;
                }
                if (Has(screen, "window/keepSailing")) game.Do(KeepSailing);
            }
            game.Dispose();
        }
        return null;
    }

    /// <summary>
    /// Sails on, from port to port, until the screen shows what until looks for: keeps on past
    /// the meetings that let it, attacks the other ships and flees out of the battle area, and
    /// continues after a won boarding. False when the game was lost, or nothing turned up within
    /// the steps.
    /// </summary>
    public static bool Sail(GameRun game, Func<List<string>, bool> until, int steps = 3000)
    {
        for (int step = 0; step < steps; step++)
        {
            var screen = game.Do("wait 50").Screen();
            if (until(screen)) return true;
            if (Has(screen, "gameOver")) return false;
            if (Has(screen, "window/keepSailing")) game.Do(KeepSailing);
            else if (Has(screen, "window/attack")) Play(game.Do(Attack).Do("wait 60"), 3000, Flee);
            else if (Has(screen, "windowsBg/booty")) game.Do(ContinueAfterBooty);
            else if (Has(screen, "names/portRoyalBadge")) { OpenMap(game); game.Do(SantoDomingoMark); }
            else if (Has(screen, "names/Santo_Domingo")) { OpenMap(game); game.Do(PortRoyalMark); }
        }
        return false;
    }

    /// <summary>With a port's mark clicked on the map: sails on until the town named by its badge shows.</summary>
    public static bool Voyage(GameRun game, string badge) => Sail(game, s => Has(s, badge), 60);

    /// <summary>Plays new games, made ready by prepare, until the voyage from Santo Domingo to Port Royal arrives.</summary>
    public static GameRun InPortRoyal(Action<GameRun> prepare = null, List<List<string>> seen = null)
    {
        for (int i = 0; i < 20; i++)
        {
            var game = InSantoDomingo();
            prepare?.Invoke(game);
            OpenMap(game);
            seen?.Clear();
            if (Sail(game.Do(PortRoyalMark), s => { seen?.Add(s); return Has(s, "names/portRoyalBadge"); }, 60)) return game.Do("wait 60");
            game.Dispose();
        }
        throw new InvalidOperationException("no voyage arrived");
    }

    public delegate (float Want, string Fire) Aim((float X, float Y) player, float heading, (float X, float Y) enemy, float enemyHeading, float wind);

    /// <summary>
    /// Runs from the enemy: a ship sails at full speed with its heading less than 2 from the
    /// wind's, either way round, else at 1.5. Of the headings away from the enemy, the one that
    /// gains the most distance.
    /// </summary>
    public static (float Want, string Fire) Flee((float X, float Y) p, float h, (float X, float Y) e, float eh, float wind)
    {
        float away = Towards(e, p);
        float Speed(float a) => Math.Abs(Turn(wind - a)) < 1.9f ? 3 : 1.5f;
        return (Enumerable.Range(0, 126).Select(i => i * 0.05f).Where(a => Math.Cos(a - away) > 0.5)
                    .OrderByDescending(a => Speed(a) * Math.Cos(a - away)).First(), null);
    }

    /// <summary>Heads out of the battle area by its nearest edge (x -1000 or 1000, y -1000 or 2000).</summary>
    public static (float Want, string Fire) Escape((float X, float Y) p, float h, (float X, float Y) e, float eh, float wind) =>
        (new[] { (1000 - p.X, 0f), (p.X + 1000, MathF.PI), (p.Y + 1000, -MathF.PI / 2), (2000 - p.Y, MathF.PI / 2) }.Min().Item2, null);

    static float Turn(float angle) => (float)Math.IEEERemainder(angle, 2 * Math.PI);

    /// <summary>
    /// Plays the battle for at most the given frames, four at a time: aim picks the heading the
    /// player wants (from the player's position and heading and the enemy's position and heading)
    /// and whether to fire a broadside now. Returns the first screen without both ships, or where
    /// stop holds, or the last.
    /// </summary>
    public static List<string> Play(GameRun game, int frames, Aim aim, Func<List<string>, bool> stop = null)
    {
        List<string> screen = null;
        (float X, float Y)? player = null, enemy = null, cloud = null;
        float heading = 0, enemyHeading = 0, wind = 0;
        for (int t = 0; t < frames; t += 4)
        {
            screen = game.Screen();
            var ships = Ships(screen);
            if (ships.Count < 2 || (stop != null && stop(screen))) return screen;
            if (player is { } p && (ships[0].X != p.X || ships[0].Y != p.Y)) heading = MathF.Atan2(ships[0].Y - p.Y, ships[0].X - p.X);
            if (enemy is { } e && (ships[1].X != e.X || ships[1].Y != e.Y)) enemyHeading = MathF.Atan2(ships[1].Y - e.Y, ships[1].X - e.X);
            // The clouds drift 0.3 an update along the wind.
            var drift = Where(screen, "Textures/cloud2") ?? Where(screen, "Textures/cloud3");
            if (cloud is { } c && drift is { } d && Distance(c, d) is > 0.1f and < 10)
                wind = (MathF.Atan2(d.Y - c.Y, d.X - c.X) + 2 * MathF.PI) % (2 * MathF.PI);
            player = ships[0];
            enemy = ships[1];
            cloud = drift;
            var (want, fire) = aim(ships[0], heading, ships[1], enemyHeading, wind);
            float turn = Turn(want - heading);
            int hold = Math.Min(4, (int)(Math.Abs(turn) / 0.02f));
            if (fire != null) game.Do($"press {fire}", "wait 2");
            else if (hold > 0) game.Do($"hold {(turn > 0 ? "Right" : "Left")} {hold}", $"wait {4 - hold}");
            else game.Do("wait 4");
        }
        return screen;
    }

    public static float Towards((float X, float Y) from, (float X, float Y) to) => MathF.Atan2(to.Y - from.Y, to.X - from.X);

    public static float Distance((float X, float Y) a, (float X, float Y) b) => MathF.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));

    /// <summary>Heads straight for the enemy, which meets an enemy that makes for the player.</summary>
    public static List<string> Ram(GameRun game, int frames = 2000) =>
        Play(game, frames, (p, h, e, eh, w) => (Towards(p, e), null));

    /// <summary>
    /// Boards an enemy that makes for a point 100 ahead and 50 to starboard of the player (0.46
    /// off the heading), and keeps there at the player's speed: the player turns that point onto
    /// the line from the enemy through itself, so the enemy sails into the player's hull.
    /// </summary>
    public static List<string> Board(GameRun game, int frames = 2000) =>
        Play(game, frames, (p, h, e, eh, w) => (Towards(e, p) - 0.4636f, null));

    /// <summary>Turns a broadside to the enemy and fires it (A fires to port, heading - 1.4; D to starboard, heading + 1.49).</summary>
    public static (float Want, string Fire) BroadsideAim((float X, float Y) p, float h, (float X, float Y) e, float eh, float wind)
    {
        float towards = Towards(p, e);
        if (Distance(p, e) > 300) return (towards, null);
        float port = Turn(towards + 1.4f - h), starboard = Turn(towards - 1.49f - h);
        bool usePort = Math.Abs(port) < Math.Abs(starboard);
        float turn = usePort ? port : starboard;
        return (h + turn, Math.Abs(turn) < 0.08f ? (usePort ? "A" : "D") : null);
    }

    /// <summary>Keeps 100 px abeam of the enemy, where its cannons reach, and clear of its hull.</summary>
    public static List<string> Abeam(GameRun game, int frames, Func<List<string>, bool> stop) =>
        Play(game, frames, (p, h, e, eh, w) =>
        {
            var spot = (e.X - MathF.Sin(eh) * 100, e.Y + MathF.Cos(eh) * 100);
            if (Distance(p, e) < 60) return (Towards(e, p), null);
            return (Distance(p, spot) < 15 ? eh : Towards(p, spot), null);
        }, stop);

    /// <summary>
    /// Empties the hold, then sails to and fro trading coconuts and fruits, the goods whose price
    /// runs highest where they are scarce: buys 25 where one is cheap, sells the hold where it is
    /// dear, until the balance reaches gold. False when the game was lost or gold never came.
    /// </summary>
    public static bool TradeUntil(GameRun game, int gold)
    {
        var store = () => Has(game.Screen(), "names/portRoyalBadge") ? "click 560 388" : "click 340 375";
        Deal(Deal(Deal(game.Do(store()), Beef, 15, 0), Weapons, 20, 0), Cannonballs, 10, 0).Do("click 640 240");
        for (int visit = 0; visit < 150; visit++)
        {
            game.Do(store());
            foreach (var good in new[] { Coconut, Fruits })
            {
                var view = game.Do(good).Screen();
                int price = Number(view, 600, 310), stock = Number(view, 600, 348), hold = Number(view, 600, 385);
                Deal(game.Do("click 310 540"), good, price >= 40 ? hold : 0, price <= 20 && hold == 0 ? Math.Min(25, stock) : 0);
            }
            var town = game.Do("click 640 240").Screen();
            if (Money(town) >= gold) return true;
            bool inPortRoyal = Has(town, "names/portRoyalBadge");
            OpenMap(game);
            if (!Voyage(game.Do(inPortRoyal ? SantoDomingoMark : PortRoyalMark), inPortRoyal ? "names/Santo_Domingo" : "names/portRoyalBadge")) return false;
            game.Do("wait 60");
        }
        return false;
    }
}
