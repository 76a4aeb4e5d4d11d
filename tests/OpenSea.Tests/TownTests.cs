/*
 * Plays the town of Santo Domingo, and Port Royal after a voyage, by sending mouse commands and
 * checking what the screen then holds: sprite lines with their positions, texts, and the money
 * shown. Each test starts its own run with InSantoDomingo, Battle or SeaTests.WonBoarding and
 * disposes it through using. Do sends its commands in order and returns the run, so Screen can be
 * read right after. Tests that need a random battle outcome loop over attempts, skip with continue
 * when the run misses the needed state, and fail only if no attempt got there. Buildings are
 * reached by fixed points: bank 540 155, church 335 235, tavern 470 400, store 340 375, governor
 * 600 225, shipyard 260 460, prison 220 220.
 */
using static OpenSea.Tests.GameRun;
using static OpenSea.Tests.Sea;

namespace OpenSea.Tests;

/// <summary>The buildings of the town and their windows, played from New game into Santo Domingo.</summary>
public class TownTests
{
    /// <summary>
    /// The point that shuts the open window, after which the town view takes hovers and clicks
    /// again.
    /// </summary>
    const string Close = "click 640 240";

    [Fact]
    public void HoveringShowsTheLabelClickingOpensTheWindowAndTheXClosesIt()
    {
        using var game = InSantoDomingo();
        // With no window open, hovering the bank shows its label sprite before any click.
        Assert.Contains("Sprites/scenes/colonyObjects/subinterface/bank 529,180", game.Do("move 540 155").Screen());
        // The bank window is open when the pointer moves onto the church, so no church label may
        // appear.
        var open = game.Do("click 540 155", "move 335 235").Screen();
        Assert.Contains("Sprites/interface/windowsBg/bank 250,180", open);
        Assert.DoesNotContain(open, l => l.Contains("subinterface/church"));
        // A click that goes through the open bank window must not open the church.
        game.Do("click 335 235");
        Assert.DoesNotContain(game.Screen(), l => l.Contains("windowsBg/church"));
        // Once the window is closed, the same hover shows the church label again.
        var closed = game.Do(Close, "move 335 235").Screen();
        Assert.DoesNotContain(closed, l => l.Contains("windowsBg/bank"));
        Assert.Contains("Sprites/scenes/colonyObjects/subinterface/church 330,170", closed);
    }

    [Fact]
    public void BankTakesDepositsAndLendsCredit()
    {
        using var game = InSantoDomingo();
        // Each click at 590 368 raises the deposit sum by 100, and 330 380 deposits it: two raises
        // give 200, so 1000 falls to 800.
        var screen = game.Do("click 540 155", "click 590 368", "click 590 368", "click 330 380").Screen();
        Assert.Equal(800, Money(screen));
        Assert.Contains("Your deposit in Santo Domingo: 200 gp", Texts(screen));
        // A second press of the same button brings the whole 200 back, returning the money to
        // 1000.
        Assert.Equal(1000, Money(game.Do("click 330 380").Screen()));
        // Same scheme for credit: one raise at 590 465 makes the sum 100, and 330 480 lends it, so
        // money goes from 1000 to 1100 with 100 owed.
        screen = game.Do("click 590 465", "click 330 480").Screen();
        Assert.Equal(1100, Money(screen));
        Assert.Contains("You must return the credit, total: 100 gp", Texts(screen));
        // Pressing again repays the 100, and the take sum resets to 0.
        screen = game.Do("click 330 480").Screen();
        Assert.Equal(1000, Money(screen));
        Assert.Contains("Take: 0 gold pieces", Texts(screen));
    }

    [Fact]
    public void BankSumsStayWithin0And1000AndAZeroSumDoesNothing()
    {
        using var game = InSantoDomingo();
        // 560 368 and 560 465 lower the sums; from 0 they stay at 0, and depositing or taking 0
        // leaves the money at 1000.
        game.Do("click 540 155", "click 560 368", "click 330 380", "click 560 465", "click 330 480");
        var screen = game.Screen();
        Assert.Equal(1000, Money(screen));
        Assert.Contains("Deposit: 0 gold pieces", Texts(screen));
        Assert.Contains("Take: 0 gold pieces", Texts(screen));
        // Eleven raises of 100 would reach 1100 for each sum; both stop at 1000.
        for (int i = 0; i < 11; i++) game.Do("click 590 368", "click 590 465");
        screen = game.Screen();
        Assert.Contains("Deposit: 1000 gold pieces", Texts(screen));
        Assert.Contains("Take: 1000 gold pieces", Texts(screen));
    }

    [Fact]
    public void ChurchPraysOnceAndTakesDonations()
    {
        using var game = InSantoDomingo();
        // 367 460 prays once; the button then shows its passive sprite in place of the active one.
        var screen = game.Do("click 335 235", "click 367 460").Screen();
        Assert.Contains("Sprites/interface/buttons/window/prayPassive 357,450", screen);
        Assert.DoesNotContain("Sprites/interface/buttons/window/pray 357,450", screen);
        // Two raises at 620 470 make a donation of 200 and 500 460 gives it, so money is 800 and
        // the total returns to 0.
        screen = game.Do("click 620 470", "click 620 470", "click 500 460").Screen();
        Assert.Equal(800, Money(screen));
        Assert.Contains("Total: 0 gp", Texts(screen));
        // After closing and reopening the church, the prayer button is still passive.
        screen = game.Do(Close, "click 335 235").Screen();
        Assert.Contains("Sprites/interface/buttons/window/prayPassive 357,450", screen);
    }

    [Fact]
    public void RespectRescalesTheTavernsAndStopsAt10()
    {
        using var game = InSantoDomingo();
        // The tavern count at 450,360 before any prayer is the baseline for the later comparisons.
        int willing = Number(game.Do("click 470 400").Screen(), 450, 360);
        game.Do(Close, "click 335 235", "click 367 460", Close);
        // One prayer doubles the count of willing sailors.
        Assert.Equal(2 * willing, Number(game.Do("click 470 400").Screen(), 450, 360));
        game.Do(Close, "click 335 235");
        // Nine raises make a donation of 900, which leaves 100 of the starting 1000.
        for (int i = 0; i < 9; i++) game.Do("click 620 470");
        Assert.Equal(100, Money(game.Do("click 500 460").Screen()));
        // After both the prayer and the donation, the count is ten times the baseline.
        Assert.Equal(10 * willing, Number(game.Do(Close, "click 470 400").Screen(), 450, 360));
    }

    [Fact]
    public void GovernorIssuesTheLetterOfMarqueAndGivesTheMission()
    {
        using var game = InSantoDomingo();
        // Taking the letter of marque at 588 360 costs all 1000 gold and adds it as an item.
        var screen = game.Do("click 600 225", "click 588 360").Screen();
        Assert.Equal(0, Money(screen));
        Assert.Contains("I will pay you 1000 gold pieces\\nif you sink a French ship.", Texts(screen));
        Assert.Contains("New item added", Texts(screen));
        // 575 470 accepts the mission, which adds a logbook entry.
        screen = game.Do("click 575 470").Screen();
        Assert.Contains("Come here when you are done.", Texts(screen));
        Assert.Contains("New entry in the logbook", Texts(screen));
        // The button at 512 62 opens a view that lists the new Document.
        screen = game.Do(Close, "click 512 62", "wait 120").Screen();
        Assert.Contains("Document", Texts(screen));
        // 645 61 opens the logbook, and 350 290 shows the mission entry.
        screen = game.Do("click 640 240", "wait 120", "click 645 61", "wait 120", "click 350 290").Screen();
        Assert.Contains("Sink a french ship", Texts(screen));
        game.Do("click 640 240", "wait 120", "click 470 400");
        var news = new HashSet<string>();
        // The news changes between clicks, so texts from 40 clicks are pooled and the privateer
        // rumour only has to show up in one of them.
        for (int i = 0; i < 40; i++) news.UnionWith(Texts(game.Do("click 530 487").Screen()));
        Assert.Contains("Heard that you became\\na Spanish privateer.", news);
    }

    [Fact]
    public void StoreBuysAndSellsOneAtATime()
    {
        using var game = InSantoDomingo();
        // 320 320 picks rum; at x 600, y 310 shows the price, y 348 the stock and y 385 the hold.
        var screen = game.Do("click 340 375", "click 320 320").Screen();
        Assert.Contains("Sprites/interface/buttons/window/tradeWindow/rumBigIcon 343,308", screen);
        int price = Number(screen, 600, 310), stock = Number(screen, 600, 348);
        Assert.Equal(0, Number(screen, 600, 385));
        // Buying one lowers money by the price and stock by one, and puts one in the hold.
        screen = game.Do("click 320 350").Screen();
        Assert.Equal((1000 - price, stock - 1, 1), (Money(screen), Number(screen, 600, 348), Number(screen, 600, 385)));
        // 320 318 sells it back at the same price, restoring money and stock.
        screen = game.Do("click 320 318").Screen();
        Assert.Equal((1000, stock, 0), (Money(screen), Number(screen, 600, 348), Number(screen, 600, 385)));
        // With an empty hold, a further sale changes nothing.
        screen = game.Do("click 320 318").Screen();
        Assert.Equal((1000, stock, 0), (Money(screen), Number(screen, 600, 348), Number(screen, 600, 385)));
        // 310 540 goes back to the list, which shows an icon for each of the eight goods.
        screen = game.Do("click 310 540").Screen();
        Assert.Contains("Sprites/interface/windowsBg/store 250,180", screen);
        foreach (var good in new[] { "rum", "tobacco", "beef", "coconut", "bricks", "fruits", "weapons", "cannonballs" })
            Assert.Contains(screen, l => l.StartsWith($"Sprites/interface/buttons/window/storeicons/{good}Store "));
        // The letter of marque takes the whole 1000: a buy is refused and leaves all as it was.
        screen = game.Do(Close, "click 600 225", "click 588 360", Close, "click 340 375", "click 320 320", "click 320 350").Screen();
        // Money 0, unchanged stock and an empty hold show the refused buy.
        Assert.Equal((0, stock, 0), (Money(screen), Number(screen, 600, 348), Number(screen, 600, 385)));
    }

    [Fact]
    public void StoreShowsEachGoodAndRefusesToBuyIntoAFullHold()
    {
        using var game = InSantoDomingo();
        game.Do("click 340 375");
        // Each entry gives the good, its point in the list, and how many the barque holds at the
        // start.
        var goods = new[] { ("rum", 320, 320, 0), ("tobacco", 410, 320, 0), ("beef", 495, 320, 15), ("coconut", 580, 320, 0),
                            ("bricks", 320, 420, 0), ("fruits", 410, 420, 0), ("weapons", 495, 420, 20), ("cannonballs", 580, 420, 10) };
        foreach (var (good, x, y, hold) in goods)
        {
            var view = game.Do($"click {x} {y}").Screen();
            Assert.Contains($"Sprites/interface/buttons/window/tradeWindow/{good}BigIcon 343,308", view);
            Assert.Equal(hold, Number(view, 600, 385));
            game.Do("click 310 540");
        }
        // The barque holds 50 and carries 45: five more go in, the sixth is refused.
        game.Do("click 320 320");
        // Six buys of rum are tried, one more than the free room.
        for (int i = 0; i < 6; i++) game.Do("click 320 350");
        var screen = game.Screen();
        Assert.Equal(5, Number(screen, 600, 385));
        // Only the five accepted buys are paid for.
        Assert.Equal(1000 - 5 * Number(screen, 600, 310), Money(screen));
    }

    [Fact]
    public void TavernTellsTheNewsAndHiresNoOneWithoutFreePlaces()
    {
        using var game = InSantoDomingo();
        // On a first visit the news greets a newcomer, and the barque has no free places.
        var screen = game.Do("click 470 400", "click 530 487").Screen();
        Assert.Contains("I see that you are\\nnew here.", Texts(screen));
        Assert.Contains("You have 0 free places.", Texts(screen));
        int willing = Number(screen, 450, 360);
        // 585 365 picks a sailor and 558 398 hires; with no free place, the count and money stay
        // as they were.
        screen = game.Do("click 585 365", "click 558 398").Screen();
        Assert.Equal(willing, Number(screen, 450, 360));
        Assert.Equal(1000, Money(screen));
        Assert.Contains("You have 0 free places.", Texts(screen));
    }

    [Fact]
    public void ShipyardShowsEachShipAndBuysNoneWithoutGoldOrOfTheSameType()
    {
        using var game = InSantoDomingo();
        // The ship starts whole, so repair costs nothing.
        var screen = game.Do("click 260 460").Screen();
        Assert.Contains("Ship's health: 100 / 100", Texts(screen));
        Assert.Contains("Repair cost: 0", Texts(screen));
        // Each entry gives the x of a ship's icon, its type text and its price.
        var ships = new[] { (580, "galleon", "Price: 10000"), (490, "fleut", "Price: 7000"), (400, "caravel", "Price: 5000"), (310, "barque", "Price: 1000") };
        foreach (var (x, type, price) in ships)
        {
            var view = game.Do($"click {x} 340").Screen();
            Assert.Contains(type, Texts(view));
            Assert.Contains(price, Texts(view));
            // The buy button is passive for every ship: the dearer ones cost more than 1000, and
            // the barque is the type already owned.
            Assert.Contains("Sprites/interface/buttons/window/shipyardIcons/buyPassive 310,490", view);
            // Pressing the passive buy button charges nothing; 380 500 then goes back to the main
            // shipyard view.
            Assert.Equal(1000, Money(game.Do("click 320 500").Screen()));
            game.Do("click 380 500");
        }
        Assert.Contains("Repair cost: 0", Texts(game.Screen()));
    }

    [Fact]
    public void PrisonIsNotAvailable()
    {
        using var game = InSantoDomingo();
        Assert.Contains("Not available in this version", Texts(game.Do("click 220 220").Screen()));
        Assert.DoesNotContain("Not available in this version", Texts(game.Do(Close).Screen()));
    }

    /// <summary>
    /// Reads the third word of the line that starts with "You have ": "You have 3 free places."
    /// gives 3. Single throws if there is no such line or more than one.
    /// </summary>
    static int FreePlaces(List<string> screen) =>
        int.Parse(Texts(screen).Single(t => t.StartsWith("You have ")).Split(' ')[2]);

    [Fact]
    public void TavernHiresWillingSailorsIntoFreePlacesAtTenEach()
    {
        // A won boarding leaves free places; the voyage goes on to Port Royal.
        for (int attempt = 0; attempt < 5; attempt++)
        {
            // A won boarding leaves crew places empty; the run is stocked with weapons before it
            // sails.
            using var game = SeaTests.WonBoarding(t => t.Contains("barque."), SeaTests.StockWeapons);
            Assert.NotNull(game);
            // If the voyage does not reach Port Royal, this attempt is dropped.
            if (!Voyage(game.Do(ContinueAfterBooty), "names/portRoyalBadge")) continue;
            // 240 290 opens the Port Royal tavern.
            var screen = game.Do("wait 60", "click 240 290").Screen();
            int free = FreePlaces(screen), willing = Number(screen, 450, 360), money = Money(screen);
            // Picking the last willing sailor is the case to see.
            if (willing > free) continue;
            string hire = null;
            // Each pick raises the hire by one, one free place and 10 gp: with 4 free, the second
            // pick reads "Hire 2 of 2 free. Price 20 gp", and the willing count drops by one.
            for (int n = 1; n <= willing; n++)
            {
                screen = game.Do("click 585 365").Screen();
                hire = $"Hire {n} of {free - n} free. Price {10 * n} gp";
                Assert.Contains(hire, Texts(screen));
                Assert.Equal(willing - n, Number(screen, 450, 360));
            }
            // No more than the willing sailors: a further pick changes nothing.
            Assert.Contains(hire, Texts(game.Do("click 585 365").Screen()));
            int hired = willing;
            // 555 365 takes one pick back and 585 365 adds it again, so all willing sailors are
            // still picked when 558 398 hires.
            screen = game.Do("click 555 365", "click 585 365", "click 558 398").Screen();
            // Each hired sailor costs 10 gold and fills one free place.
            Assert.Equal(money - 10 * hired, Money(screen));
            Assert.Equal(free - hired, FreePlaces(screen));
            // After reopening, the willing count is willing - hired, which is 0 here.
            Assert.Equal(willing - hired, Number(game.Do("click 640 240", "click 240 290").Screen(), 450, 360));
            return;
        }
        Assert.Fail("no voyage after a boarding arrived with fewer sailors willing than free places");
    }

    [Fact]
    public void TavernHiresNoOneThePlayerCannotPay()
    {
        // A won boarding leaves free places; the letters of marque of both governors take all the
        // gold.
        for (int attempt = 0; attempt < 5; attempt++)
        {
            // Before sailing, the Santo Domingo letter takes all the gold that is still on hand.
            using var game = SeaTests.WonBoarding(t => t.Contains("barque."), g => { SeaTests.StockWeapons(g); g.Do("click 600 225", "click 588 360", Close); });
            Assert.NotNull(game);
            if (!Voyage(game.Do(ContinueAfterBooty), "names/portRoyalBadge")) continue;
            // The Port Royal governor at 387 210 sells a second letter, so money is 0 when the
            // tavern opens.
            var screen = game.Do("wait 60", "click 387 210", "click 588 360", Close, "click 240 290").Screen();
            int free = FreePlaces(screen), willing = Number(screen, 450, 360);
            Assert.Equal(0, Money(screen));
            // With no free place, the refusal to hire would not be about payment, so the attempt
            // is dropped.
            if (free == 0) continue;
            // The pick still quotes a price of 10 gp.
            Assert.Contains($"Hire 1 of {free - 1} free. Price 10 gp", Texts(game.Do("click 585 365").Screen()));
            screen = game.Do("click 558 398").Screen();
            // Money stays at 0 and the free places are unchanged after the tavern is reopened.
            Assert.Equal((0, free), (Money(screen), FreePlaces(game.Do(Close, "click 240 290").Screen())));
            Assert.Equal(willing, Number(game.Screen(), 450, 360));
            return;
        }
        Assert.Fail("no voyage after a boarding arrived");
    }

    /// <summary>
    /// From the town, sails on to the next battle and gives where the health bar ends as it starts:
    /// a full bar ends 200 px past its left cap (366, 24 px wide).
    /// </summary>
    static float? HealthBarAtTheNextBattle(GameRun game)
    {
        // Closes the window, opens the map and sails from the Santo Domingo mark to the next
        // battle. Gives the X of the right2 texture, or null if it is not drawn.
        OpenMap(game.Do(Close, "wait 60"));
        SeaTests.NextBattle(game.Do(SantoDomingoMark), t => true);
        return Where(game.Screen(), "Textures/right2")?.X;
    }

    [Fact]
    public void ShipyardRepairsTheDamageAndTheTextsFollow()
    {
        for (int attempt = 0; attempt < 30; attempt++)
        {
            // Each attempt starts a new battle in a barque.
            using var game = Battle(t => t.Contains("barque."));
            Assert.NotNull(game);
            // The attempt counts only if the barque was hit while abeam and then reached Port
            // Royal.
            if (!Damaged(Abeam(game, 3000, Damaged)) || !Voyage(game, "names/portRoyalBadge")) continue;
            var screen = game.Do("wait 60", "click 260 460").Screen();
            var health = Texts(screen).Single(t => t.StartsWith("Ship's health: "));
            // Repair costs 2 gold per missing point: health 70 gives 2 * 30 = 60.
            int left = int.Parse(health.Split(' ')[2]), cost = 2 * (100 - left), money = Money(screen);
            // Health between 1 and 95 means real damage that was survived.
            Assert.InRange(left, 1, 95);
            Assert.Contains($"Repair cost: {cost}", Texts(screen));
            screen = game.Do("click 560 490").Screen();
            Assert.Contains("Ship's health: 100 / 100", Texts(screen));
            Assert.Contains("Repair cost: 0", Texts(screen));
            Assert.Equal(money - cost, Money(screen));
            // A second repair at full health charges nothing.
            Assert.Equal(money - cost, Money(game.Do("click 560 490").Screen()));
            // A full bar ends at 366 + 24 + 200 = 590.
            Assert.Equal(366 + 24 + 200, HealthBarAtTheNextBattle(game));
            return;
        }
        Assert.Fail("the enemy never hit");
    }

    [Fact]
    public void ShipyardSellsAnotherTypeForEnoughGoldAtFullHealth()
    {
        // A damaged barque, then trade until a caravel can be paid.
        for (int attempt = 0; attempt < 30; attempt++)
        {
            using var game = Battle(t => t.Contains("barque."));
            Assert.NotNull(game);
            if (!Damaged(Abeam(game, 3000, Damaged))) continue;
            // The barque escapes instead of fighting on, keeping its damage.
            Play(game, 3000, Escape);
            // It then trades in Port Royal until it has at least 5000 gold, the caravel price.
            if (!Voyage(game, "names/portRoyalBadge") || !TradeUntil(game.Do("wait 60"), 5000)) continue;
            var yard = game.Do("click 260 460").Screen();
            // The damage still shows as a repair cost when the yard opens.
            Assert.DoesNotContain("Repair cost: 0", Texts(yard));
            int money = Money(yard);
            var caravel = game.Do("click 400 340").Screen();
            // A different type with enough gold makes the buy button active.
            Assert.Contains("Sprites/interface/buttons/window/shipyardIcons/buy 310,490", caravel);
            var bought = game.Do("click 320 500").Screen();
            Assert.Equal(money - 5000, Money(bought));
            // Once the caravel is owned, buying it again is refused.
            Assert.Contains("Sprites/interface/buttons/window/shipyardIcons/buyPassive 310,490", bought);
            var main = game.Do("click 380 500").Screen();
            // The new ship comes whole at 300 / 300, so the old damage does not carry over.
            Assert.Contains("Ship's health: 300 / 300", Texts(main));
            Assert.Contains("Repair cost: 0", Texts(main));
            // Repair charges nothing for the new ship.
            Assert.Equal(money - 5000, Money(game.Do("click 560 490").Screen()));
            // 788 56 opens the ship view, which must show the caravel, its health and 10.
            var ship = game.Do(Close, "click 788 56", "wait 120").Screen();
            foreach (var text in new[] { "caravel", "300 / 300", "10" })
                Assert.Contains(text, Texts(ship));
            Assert.Equal(366 + 24 + 200, HealthBarAtTheNextBattle(game));
            return;
        }
        Assert.Fail("no damaged barque traded its way to a caravel");
    }
}
