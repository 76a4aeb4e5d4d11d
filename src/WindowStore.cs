/*
 * Runs the town store window. A static constructor builds every button, sprite and label hidden.
 * Show and Hide open and close the window and hook or unhook a per-update close check, and the
 * eight TradeMode methods swap the grid of goods for a single-good trade view. The chosen good is
 * kept in tradeState and the port is read from MainDatabase.currentColony. Buy, Sell and
 * UpdateTrade branch on both to reach the matching SantoDomingoStore or PortRoyalStore fields and
 * the shared CargoGoods counts. Each trade moves one unit between store stock and hold and changes
 * currentBalance by that store's price, then refreshes the balance display and the value labels.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    /// <summary>
    /// All state lives in static fields, so the game has a single store window. The first access to
    /// any member runs the static constructor before anything else.
    /// </summary>
    static class WindowStore
    {
        /// <summary>
        /// Background of the window. Its AssetName switches between the list background and the
        /// trade background, and GoBackToStore and Hide put the list asset back.
        /// </summary>
        private static Sprite windowImage;
        /// <summary>
        /// This is the only control that UpdateContent polls. It stays visible in both the list
        /// view and the trade view until Hide.
        /// </summary>
        private static Button closeButton;
       
        /// <summary>
        /// The eight goods buttons form the list view. They are visible only while the window is
        /// open and no trade view is showing.
        /// </summary>
        private static Button weaponsButton, cannonballsButton, bricksButton,
                              tobaccoButton, beefButton, fruitsButton, rumButton,
                              coconutButton;

        /// <summary>
        /// Large picture of the selected good. Each TradeMode method swaps its AssetName, so the
        /// coconut asset set in the constructor is only a starting value.
        /// </summary>
        private static Sprite tradeIcon;
        /// <summary>
        /// The captions sit at x 465 and the value labels at x 600 on the same rows (y 310, 348 and
        /// 385), so price, stock and hold read as three aligned lines. Only the three value labels
        /// and the description get new text after construction.
        /// </summary>
        private static StringSprite priceText, inStockText, cargoText, priceNum, inStockNum, cargoNum,
                                    description;
        /// <summary>
        /// Buy and sell sit at x 310, y 338 and 308, over the first column of the goods grid.
        /// GoBackToStore and HideStoreListAndShowTradeContent each show one of these groups while
        /// hiding the other.
        /// </summary>
        private static Button buyButton, sellButton, backButton;

        /// <summary>
        /// Written only by the eight TradeMode methods and read by Buy, Sell and UpdateTrade. As a
        /// static byte it holds 0 until one of those methods runs. A value that matches no
        /// TradeStates case makes their switches match nothing, leaving stock, cargo, balance and
        /// labels unchanged.
        /// </summary>
        private static byte tradeState; // 0 = weapons, 1=cannonballs, 2=bricks, 3=tobacco, 4=beef, 5=fruits, 6=rum, 7=coconut

        /// <summary>
        /// Runs once, on the first access to any WindowStore member, and creates every widget
        /// hidden so nothing appears before Show. It loads a font through
        /// Constants.ContentConsts.theContentManager and reads Santo Domingo coconut figures and
        /// the coconut hold count. Both the content manager and MainDatabase must therefore be
        /// ready before the class is first touched, and the numbers read here are only a snapshot.
        /// </summary>
        static WindowStore()
        {
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/store", Constants.Layers.Layer5);
            // Each widget is hidden right after it is created, so the first call to Show alone
            // decides what appears.
            windowImage.Hide();
            // The last argument is the button id, cast from Constants.Buttons to byte. Every
            // button in this class passes the same asset path twice.
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();
            
            // The goods buttons are created in no visual order; their x and y arguments place
            // them. The row at y 310 holds rum, tobacco, beef and coconut from left to right. The
            // row at y 410 holds bricks, fruits, weapons and cannonballs, on columns x 310, 400,
            // 485 and 570.
            coconutButton = new Button("Sprites/interface/buttons/window/storeicons/coconutStore", "Sprites/interface/buttons/window/storeicons/coconutStore", 
                                         570, 310, (byte)Constants.Buttons.CoconutTrade);
            coconutButton.Hide();
            rumButton = new Button("Sprites/interface/buttons/window/storeicons/rumStore", "Sprites/interface/buttons/window/storeicons/rumStore",
                                         310, 310, (byte)Constants.Buttons.RumTrade);
            rumButton.Hide();
            tobaccoButton = new Button("Sprites/interface/buttons/window/storeicons/tobaccoStore", "Sprites/interface/buttons/window/storeicons/tobaccoStore",
                                         400, 310, (byte)Constants.Buttons.TobaccoTrade);
            tobaccoButton.Hide();
            beefButton = new Button("Sprites/interface/buttons/window/storeicons/beefStore", "Sprites/interface/buttons/window/storeicons/beefStore",
                                         485, 310, (byte)Constants.Buttons.BeefTrade);
            beefButton.Hide();
            bricksButton = new Button("Sprites/interface/buttons/window/storeicons/bricksStore", "Sprites/interface/buttons/window/storeicons/bricksStore",
                                         310, 410, (byte)Constants.Buttons.BricksTrade);
            bricksButton.Hide();
            fruitsButton = new Button("Sprites/interface/buttons/window/storeicons/fruitsStore", "Sprites/interface/buttons/window/storeicons/fruitsStore",
                                         400, 410, (byte)Constants.Buttons.FruitsTrade);
            fruitsButton.Hide();
            cannonballsButton = new Button("Sprites/interface/buttons/window/storeicons/cannonballsStore", "Sprites/interface/buttons/window/storeicons/cannonballsStore",
                                         570, 410, (byte)Constants.Buttons.CannonballsTrade);
            cannonballsButton.Hide();
            weaponsButton = new Button("Sprites/interface/buttons/window/storeicons/weaponsStore", "Sprites/interface/buttons/window/storeicons/weaponsStore",
                                         485, 410, (byte)Constants.Buttons.WeaponsTrade);
            weaponsButton.Hide();
            // The icon is given Layer8 and the window background Layer5. The buttons and text
            // labels in this class pass no layer argument.
            tradeIcon = new Sprite(343, 308, "Sprites/interface/buttons/window/tradeWindow/coconutBigIcon", Constants.Layers.Layer8);
            tradeIcon.Hide();
            // Each label asks the content manager for the same font name. XNA's ContentManager
            // returns the asset it already loaded for a repeated name, so all seven labels share
            // one font and use the same colour.
            priceText = new StringSprite(465, 310, "Price", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), 
                                         Constants.InterfaceConsts.colorInfo_2);
            priceText.Hide();
            inStockText = new StringSprite(465, 348, "In stock", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                         Constants.InterfaceConsts.colorInfo_2);
            inStockText.Hide();
            cargoText = new StringSprite(465, 385, "In your hold",  Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                         Constants.InterfaceConsts.colorInfo_2);
            cargoText.Hide();
            // The starting texts come from the Santo Domingo coconut entries whatever the current
            // colony is. Every TradeMode method overwrites cargoNum. It overwrites priceNum and
            // inStockNum only when the colony is Santo Domingo or Port Royal.
            priceNum = new StringSprite(600, 310, MainDatabase.Stores.SantoDomingoStore.coconutPrice.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                         Constants.InterfaceConsts.colorInfo_2);
            priceNum.Hide();
            inStockNum = new StringSprite(600, 348, MainDatabase.Stores.SantoDomingoStore.coconutQuantity.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                         Constants.InterfaceConsts.colorInfo_2);
            inStockNum.Hide();
            cargoNum = new StringSprite(600, 385, MainDatabase.CargoGoods.coconutQuantity.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                         Constants.InterfaceConsts.colorInfo_2);
            cargoNum.Hide();
            // Starts empty. Each TradeMode method gives it several lines of text split with \r\n
            // pairs.
            description = new StringSprite(355, 430, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                                         Constants.InterfaceConsts.colorInfo_2);
            description.Hide();
            buyButton = new Button("Sprites/interface/buttons/window/tradeWindow/buy", "Sprites/interface/buttons/window/tradeWindow/buy",
                                         310, 338, (byte)Constants.Buttons.Buy);
            buyButton.Hide();
            sellButton = new Button("Sprites/interface/buttons/window/tradeWindow/sell", "Sprites/interface/buttons/window/tradeWindow/sell",
                                         310, 308, (byte)Constants.Buttons.Sell);
            sellButton.Hide();
            // Shown only in the trade view, together with buy and sell. Its id is
            // Constants.Buttons.BackToStore.
            backButton = new Button("Sprites/interface/buttons/window/backToLogbook", "Sprites/interface/buttons/window/backToLogbook",
                                         300, 530, (byte)Constants.Buttons.BackToStore);
            backButton.Hide();
        }

        /// <summary>
        /// Show calls this, so each Show adds one subscription of UpdateContent. Two calls to Show
        /// without a Hide between them would run the close check twice per update.
        /// </summary>
        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }

        /// <summary>
        /// A freshly created delegate for the same static method compares equal to the stored one,
        /// so this removes the earlier subscription. Removing a handler that is not subscribed does
        /// nothing, so calling Hide on a window that is already closed is harmless.
        /// </summary>
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }

        /// <summary>
        /// Runs once per game update while the window is open. It checks only the close button; the
        /// goods, buy, sell and back buttons carry ids that are not checked here.
        /// </summary>
        private static void UpdateContent()
        {
            if (closeButton.OnClick)
            {
                // Hide unsubscribes this very handler, so the close check stops running from the
                // next update on.
                Hide();
            }
        }
            
        /// <summary>
        /// Switches an open window from the trade view back to the goods grid. It shows the eight
        /// goods buttons, hides every trade widget and restores the list background. The close
        /// button, the GameUpdated subscription, the active flag and tradeState are left untouched,
        /// so the window stays open and the last selected good is still recorded.
        /// </summary>
        public static void GoBackToStore()
        {
            coconutButton.Show();
            tobaccoButton.Show();
            bricksButton.Show();
            cannonballsButton.Show();
            fruitsButton.Show();
            weaponsButton.Show();
            beefButton.Show();
            rumButton.Show();

            sellButton.Hide();
            buyButton.Hide();
            backButton.Hide();

            tradeIcon.Hide();
            priceText.Hide();
            inStockText.Hide();
            cargoText.Hide();

            priceNum.Hide();
            inStockNum.Hide();
            cargoNum.Hide();

            description.Hide();

            // Undoes the background swap made by HideStoreListAndShowTradeContent.
            windowImage.AssetName = "Sprites/interface/windowsBg/store";
        }

        /// <summary>
        /// Buys one unit of the good picked by tradeState from the store of the current colony.
        /// Order inside each branch: the store's stock drops by one, the hold gains one, and the
        /// store's price comes off the balance. The stock and gold checks come first, so a store
        /// with zero units, or a balance below the price, leaves stock, cargo and gold unchanged.
        /// </summary>
        public static void Buy()
        {
            // This hold gate covers the whole purchase. When currentCargo has reached maxCargo,
            // nothing runs, not even the balance or label refresh below. Example: with maxCargo
            // 100, a buy goes through at currentCargo 99 and is refused at 100.
            if (MainDatabase.PlayerShip.currentCargo < MainDatabase.PlayerShip.maxCargo)
            {
                // The outer switch picks the good and each inner switch picks the port, so every
                // good has a Santo Domingo branch and a Port Royal branch with the same shape.
                switch (tradeState)
                {
                    case (byte)Constants.TradeStates.Weapons:
                        // The inner switch has no default. For a colony that is neither Santo
                        // Domingo nor Port Royal no stock, cargo or gold changes, although the
                        // refresh after the switch still runs.
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                // The price test uses >=, so a balance equal to the price is
                                // enough. Example: balance 50, price 50 and stock 3 give stock 2,
                                // one more unit in the hold and balance 0, and the next buy then
                                // fails the gold test. Every branch below follows this pattern.
                                if (MainDatabase.Stores.SantoDomingoStore.weaponsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.weaponsPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.weaponsQuantity--;
                                    // The hold counts live in one CargoGoods record that both
                                    // ports share, so a unit bought here can be sold at Port
                                    // Royal.
                                    MainDatabase.CargoGoods.weaponsQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.weaponsPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                // Port Royal keeps its own quantity and price for every good,
                                // separate from Santo Domingo's, and this branch tests and charges
                                // those.
                                if (MainDatabase.Stores.PortRoyalStore.weaponsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.weaponsPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.weaponsQuantity--;
                                    MainDatabase.CargoGoods.weaponsQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.weaponsPrice;
                                }
                                break;
                        }
                        break;
                    // The remaining good cases repeat the weapons case exactly; only the good's
                    // prefix in the field names changes.
                    case (byte)Constants.TradeStates.Cannonballs:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.cannonballsPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity--;
                                    MainDatabase.CargoGoods.cannonballsQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.cannonballsPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.cannonballsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.cannonballsPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.cannonballsQuantity--;
                                    MainDatabase.CargoGoods.cannonballsQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.cannonballsPrice;
                                }
                                break;
                        }
                        break;
                    case (byte)Constants.TradeStates.Bricks:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.bricksQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.bricksPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.bricksQuantity--;
                                    MainDatabase.CargoGoods.bricksQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.bricksPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.bricksQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.bricksPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.bricksQuantity--;
                                    MainDatabase.CargoGoods.bricksQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.bricksPrice;
                                }
                                break;
                        }
                        break;
                    case (byte)Constants.TradeStates.Tobacco:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.tobaccoPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity--;
                                    MainDatabase.CargoGoods.tobaccoQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.tobaccoPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.tobaccoQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.tobaccoPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.tobaccoQuantity--;
                                    MainDatabase.CargoGoods.tobaccoQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.tobaccoPrice;
                                }
                                break;
                        }
                        break;
                    case (byte)Constants.TradeStates.Beef:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.beefQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.beefPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.beefQuantity--;
                                    MainDatabase.CargoGoods.beefQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.beefPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.beefQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.beefPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.beefQuantity--;
                                    MainDatabase.CargoGoods.beefQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.beefPrice;
                                }
                                break;
                        }
                        break;
                    case (byte)Constants.TradeStates.Fruits:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.fruitsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.fruitsPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.fruitsQuantity--;
                                    MainDatabase.CargoGoods.fruitsQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.fruitsPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.fruitsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.fruitsPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.fruitsQuantity--;
                                    MainDatabase.CargoGoods.fruitsQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.fruitsPrice;
                                }
                                break;
                        }
                        break;
                    case (byte)Constants.TradeStates.Rum:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.rumQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.rumPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.rumQuantity--;
                                    MainDatabase.CargoGoods.rumQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.rumPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.rumQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.rumPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.rumQuantity--;
                                    MainDatabase.CargoGoods.rumQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.rumPrice;
                                }
                                break;
                        }
                        break;
                     // The switch matches by value, so the position of this last case has no
                     // effect.
                     case (byte)Constants.TradeStates.Coconut:
                        switch (MainDatabase.currentColony)
                        {
                            case (byte)Constants.Locations.SantoDomingo:
                                if (MainDatabase.Stores.SantoDomingoStore.coconutQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.coconutPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.coconutQuantity--;
                                    MainDatabase.CargoGoods.coconutQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.coconutPrice;
                                }
                                break;
                            case (byte)Constants.Locations.PortRoyal:
                                if (MainDatabase.Stores.PortRoyalStore.coconutQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.coconutPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.coconutQuantity--;
                                    MainDatabase.CargoGoods.coconutQuantity++;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.coconutPrice;
                                }
                                break;
                        }
                        break;
                }
                // The balance display and the price, stock and hold labels are redrawn after every
                // accepted buy. This includes a buy that changed nothing because the store was
                // empty or the balance was short.
                MoneyStatus.UpdateBalance();
                // UpdateTrade reads tradeState and currentColony again, so the labels show the
                // same store that was just traded with.
                UpdateTrade();
            }
        }

        /// <summary>
        /// Sells one unit of the selected good to the current colony's store. The store's stock
        /// rises by one, the hold loses one, and the store's price is added to the balance. As long
        /// as the price is unchanged, buying and then selling one unit at the same store leaves the
        /// balance where it started. Example: hold 1, price 25 and balance 10 give hold 0, store
        /// stock one higher and balance 35. A second sell is then refused at hold 0.
        /// </summary>
        public static void Sell()
        {
            // Sell has no cargo-space gate like the one in Buy, so it still runs when currentCargo
            // is at or above maxCargo.
            switch (tradeState)
            {
                case (byte)Constants.TradeStates.Weapons:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            // The only test is a hold count above zero. The store's stock gets no
                            // upper limit and the player's balance is not checked, since the
                            // player only gains gold here.
                            if (MainDatabase.CargoGoods.weaponsQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.weaponsQuantity++;
                                MainDatabase.CargoGoods.weaponsQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.weaponsPrice;
                            }
                            break;
                        // This branch credits Port Royal's own price, so the same unit fetches
                        // different amounts at the two ports whenever their prices differ.
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.weaponsQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.weaponsQuantity++;
                                MainDatabase.CargoGoods.weaponsQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.weaponsPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Cannonballs:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.cannonballsQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity++;
                                MainDatabase.CargoGoods.cannonballsQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.cannonballsPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.cannonballsQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.cannonballsQuantity++;
                                MainDatabase.CargoGoods.cannonballsQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.cannonballsPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Bricks:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.bricksQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.bricksQuantity++;
                                MainDatabase.CargoGoods.bricksQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.bricksPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.bricksQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.bricksQuantity++;
                                MainDatabase.CargoGoods.bricksQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.bricksPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Tobacco:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.tobaccoQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity++;
                                MainDatabase.CargoGoods.tobaccoQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.tobaccoPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.tobaccoQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.tobaccoQuantity++;
                                MainDatabase.CargoGoods.tobaccoQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.tobaccoPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Beef:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.beefQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.beefQuantity++;
                                MainDatabase.CargoGoods.beefQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.beefPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.beefQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.beefQuantity++;
                                MainDatabase.CargoGoods.beefQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.beefPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Fruits:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.fruitsQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.fruitsQuantity++;
                                MainDatabase.CargoGoods.fruitsQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.fruitsPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.fruitsQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.fruitsQuantity++;
                                MainDatabase.CargoGoods.fruitsQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.fruitsPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Rum:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.rumQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.rumQuantity++;
                                MainDatabase.CargoGoods.rumQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.rumPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.rumQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.rumQuantity++;
                                MainDatabase.CargoGoods.rumQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.rumPrice;
                            }
                            break;
                    }
                    break;
                case (byte)Constants.TradeStates.Coconut:
                    switch (MainDatabase.currentColony)
                    {
                        case (byte)Constants.Locations.SantoDomingo:
                            if (MainDatabase.CargoGoods.coconutQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.coconutQuantity++;
                                MainDatabase.CargoGoods.coconutQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.coconutPrice;
                            }
                            break;
                        case (byte)Constants.Locations.PortRoyal:
                            if (MainDatabase.CargoGoods.coconutQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.coconutQuantity++;
                                MainDatabase.CargoGoods.coconutQuantity--;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.coconutPrice;
                            }
                            break;
                    }
                    break;
            }
            // The balance display and the labels are refreshed even when the hold was empty or the
            // colony matched no case, so nothing was sold.
            MoneyStatus.UpdateBalance();
            UpdateTrade();
        }

        /// <summary>
        /// Copies three values into the labels: the selected good's price and stock at the current
        /// colony's store, and the shared hold count. It nests colony first and good second, the
        /// reverse of Buy and Sell, but reads the same fields. For an unknown colony or tradeState
        /// the labels keep their old text. The icon and description are not touched, since the
        /// TradeMode methods set them once per selection.
        /// </summary>
        private static void UpdateTrade()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    switch (tradeState)
                    {
                        case (byte)Constants.TradeStates.Weapons:
                            // Each case writes all three value labels. cargoNum reads CargoGoods,
                            // which is the same for both ports.
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Cannonballs:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Bricks:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.bricksQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Tobacco:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Beef:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.beefPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.beefQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.beefQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Fruits:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Rum:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.rumPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.rumQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.rumQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Coconut:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.coconutQuantity.ToString();
                            break;
                    }
                    break;
                // This block mirrors the Santo Domingo block field for field, reading
                // PortRoyalStore instead.
                case (byte)Constants.Locations.PortRoyal:
                    switch (tradeState)
                    {
                        case (byte)Constants.TradeStates.Weapons:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Cannonballs:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Bricks:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.bricksPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.bricksQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.bricksQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Tobacco:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Beef:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.beefPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.beefQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.beefQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Fruits:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Rum:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.rumPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.rumQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.rumQuantity.ToString();
                            break;
                        case (byte)Constants.TradeStates.Coconut:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.coconutPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.coconutQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.coconutQuantity.ToString();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the trade view for coconuts. It fills price and stock from the current colony's
        /// store, sets the description, icon and hold count, and records tradeState so that later
        /// Buy and Sell calls act on coconuts. Only then does it switch the widgets. The other
        /// seven TradeMode methods take the same steps with their own fields, text and icon.
        /// </summary>
        public static void CoconutTradeMode()
        {
            // For any other colony neither case matches. Price and stock then keep the previous
            // good's text, while the description, icon and hold line below still change.
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.coconutPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.coconutQuantity.ToString();
                    break;
            }
            // The \r\n pairs split the text into separate lines; the label sits at y 430, below
            // the three value rows.
            description.Text = "Coconut is a well populated\r\nCaribbean fruit. Used for preparing \r\nexotic dishes.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/coconutBigIcon";
            // The hold count does not depend on the port, so it is set outside the colony switch.
            cargoNum.Text = MainDatabase.CargoGoods.coconutQuantity.ToString();
            // Buy and Sell rely on this value alone to know which grid button was chosen, so it
            // must be set before either of them runs.
            tradeState = (byte)Constants.TradeStates.Coconut;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence as CoconutTradeMode, using the rum fields, icon and description.
        /// </summary>
        public static void RumTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.rumPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.rumQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.rumPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.rumQuantity.ToString();
                    break;
            }
            description.Text = "Rum is a cheap alocholic beverage\r\nthat became popular in the\r\nCaribbean.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/rumBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.rumQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Rum;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence for fruits. The description's line breaks come from \r\n pairs, as in the
        /// other goods.
        /// </summary>
        public static void FruitsTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsQuantity.ToString();
                    break;
            }
            description.Text = "Selling fruits is a good way\r\nfor money making. Especially\r\nexporting them to Europe.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/fruitsBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Fruits;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence for beef, with a two-line description.
        /// </summary>
        public static void BeefTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.beefPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.beefQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.beefPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.beefQuantity.ToString();
                    break;
            }
            description.Text = "A good solution for hungry\r\nmates!";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/beefBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.beefQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Beef;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence for tobacco.
        /// </summary>
        public static void TobaccoTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoQuantity.ToString();
                    break;
            }
            description.Text = "Tobacco is a pupular product\r\namong the sailors.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/tobaccoBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Tobacco;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence for bricks. Its description fits on a single line, so it has no \r\n.
        /// </summary>
        public static void BricksTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.bricksPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.bricksQuantity.ToString();
                    break;
            }
            description.Text = "Used for building constructions.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/bricksBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.bricksQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Bricks;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence for cannonballs.
        /// </summary>
        public static void CannonballsTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsQuantity.ToString();
                    break;
            }
            description.Text = "Cannonballs are used for firings.\r\nAlways remember to keep them in\r\nyour hold.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/cannonballsBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Cannonballs;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Same sequence for weapons.
        /// </summary>
        public static void WeaponsTradeMode()
        {
            switch (MainDatabase.currentColony)
            {
                case (byte)Constants.Locations.SantoDomingo:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsQuantity.ToString();
                    break;
                case (byte)Constants.Locations.PortRoyal:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsQuantity.ToString();
                    break;
            }
            description.Text = "Weapons are used furing the\r\nboardings. Always remember to\r\nequip you crew.";
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/weaponsBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString();
            tradeState = (byte)Constants.TradeStates.Weapons;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Switches the window into the trade view. It hides the eight goods buttons and shows buy,
        /// sell, back, the icon, the three captions, the three values and the description, then
        /// sets the trade background. Callers fill the label texts and tradeState first, so the
        /// view appears already filled in. Its visibility changes are the exact inverse of those in
        /// GoBackToStore.
        /// </summary>
        private static void HideStoreListAndShowTradeContent()
        {
            coconutButton.Hide();
            beefButton.Hide();
            fruitsButton.Hide();
            rumButton.Hide();
            cannonballsButton.Hide();
            bricksButton.Hide();
            weaponsButton.Hide();
            tobaccoButton.Hide();

            sellButton.Show();
            buyButton.Show();
            backButton.Show();

            tradeIcon.Show();
            priceText.Show();
            inStockText.Show();
            cargoText.Show();

            priceNum.Show();
            inStockNum.Show();
            cargoNum.Show();

            description.Show();

            // GoBackToStore and Hide put the list background back.
            windowImage.AssetName = "Sprites/interface/windowsBg/storeTrade";
        }

        /// <summary>
        /// Shows only the eight goods buttons and leaves the trade widgets and background alone.
        /// Inside Show that yields the list view because the constructor and Hide leave those
        /// widgets hidden and the background on the list asset.
        /// </summary>
        private static void ShowStoreList()
        {
            coconutButton.Show();
            rumButton.Show();
            fruitsButton.Show();
            tobaccoButton.Show();
            cannonballsButton.Show();
            beefButton.Show();
            bricksButton.Show();
            weaponsButton.Show();
        }

        /// <summary>
        /// Closes the window from either view. It unsubscribes the close check, clears the
        /// store-active flag, releases TownScene.FreezeSubinterface and hides every widget the
        /// class owns. tradeState is not reset; the next TradeMode call sets it again.
        /// </summary>
        public static void Hide()
        {
            // Unsubscribing first means the close check will not run again, even though Hide is
            // usually reached from inside that check.
            KillEvents();
            MainDatabase.InterfaceStatus.windowStoreActive = false;
            // Releases the freeze that Show set, so the town's sub-interface is unfrozen.
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            coconutButton.Hide();
            tobaccoButton.Hide();
            beefButton.Hide();
            weaponsButton.Hide();
            fruitsButton.Hide();
            cannonballsButton.Hide();
            bricksButton.Hide();
            sellButton.Hide();
            buyButton.Hide();
            backButton.Hide();
            rumButton.Hide();
            tradeIcon.Hide();
            priceText.Hide();
            inStockText.Hide();
            cargoText.Hide();
            priceNum.Hide();
            inStockNum.Hide();
            cargoNum.Hide();
            description.Hide();
            // Resetting the background here means that, after closing from the trade view, the
            // next Show opens on the list background.
            windowImage.AssetName = "Sprites/interface/windowsBg/store";
        }

        /// <summary>
        /// Opens the window in the list view. It subscribes the close check, sets
        /// windowStoreActive, freezes the town's sub-interface, and shows the close button, the
        /// background and the goods grid. Trade widgets are not touched, so the list view is what
        /// appears provided the window was never opened or was last closed through Hide.
        /// </summary>
        public static void Show()
        {
            // Each call adds one GameUpdated subscription, so it should be paired with exactly one
            // Hide.
            RegisterEvents();
            MainDatabase.InterfaceStatus.windowStoreActive = true;
            // Stays true until Hide clears it.
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();
            // Only the goods grid appears. The trade view needs one of the TradeMode methods.
            ShowStoreList();
        }
    }
}
