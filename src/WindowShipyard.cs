using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace OpenSea
{
    /// <summary>
    /// Static shipyard window with two views: the main view (health, repair cost, four ship
    /// buttons) and the trade view for one ship type. Both views share the window image, whose
    /// asset is swapped between them.
    /// </summary>
    internal static class WindowShipyard
    {
        /// <summary>
        /// Image - main.
        /// </summary>
        private static Sprite windowImage;
        /// <summary>
        /// Button - close button.
        /// </summary>
        private static Button closeButton;
        /// <summary>
        /// Button - repair.
        /// </summary>
        private static Button repair;
        /// <summary>
        /// Button - barque.
        /// </summary>
        private static Button barque;
        /// <summary>
        /// Button - caravel.
        /// </summary>
        private static Button caravel;
        /// <summary>
        /// Button - fleut.
        /// </summary>
        private static Button fleut;
        /// <summary>
        /// Button - galleon.
        /// </summary>
        private static Button galleon;
        /// <summary>
        /// Button - buy ship.
        /// </summary>
        private static Button buyShip;
        /// <summary>
        /// Button - buy ship passive.
        /// </summary>
        private static Button buyShipPassive;
        /// <summary>
        /// Button - back to shipyard.
        /// </summary>
        private static Button goBack;
        /// <summary>
        /// StringSprite - ship's health.
        /// </summary>
        private static StringSprite shipHealth;
        /// <summary>
        /// StringSprite - repair cost.
        /// </summary>
        private static StringSprite repairCost;
        /// <summary>
        /// Used to store the repair price.
        /// </summary>
        private static int repairCostSum;
        /// <summary>
        /// Used to store the ship's price.
        /// </summary>
        private static int shipPriceSum;
        /// <summary>
        /// Image - galleon, fleut, caravel or barque.
        /// </summary>
        private static Sprite shipBigIcon;
        /// <summary>
        /// StringSprite - max cargo.
        /// </summary>
        private static StringSprite maxCargo;
        /// <summary>
        /// StringSprite - cannons power.
        /// </summary>
        private static StringSprite cannonsPower;
        /// <summary>
        /// StringSprite - max crew.
        /// </summary>
        private static StringSprite maxCrew;
        /// <summary>
        /// StringSprite - max health.
        /// </summary>
        private static StringSprite maxHealth;
        /// <summary>
        /// StringSprite - acceleration rate.
        /// </summary>
        private static StringSprite accelerationRate;
        /// <summary>
        /// StringSprite - max speed.
        /// </summary>
        private static StringSprite maxSpeed;
        /// <summary>
        /// StringSprite - ship type.
        /// </summary>
        private static StringSprite shipType;
        /// <summary>
        /// StringSprite - ship's price.
        /// </summary>
        private static StringSprite shipPrice;
        /// <summary>
        /// StringSprite - fleut name.
        /// </summary>
        private static StringSprite fleutName;
        /// <summary>
        /// StringSprite - galleon name.
        /// </summary>
        private static StringSprite galleonName;
        /// <summary>
        /// StringSprite - caravel name.
        /// </summary>
        private static StringSprite caravelName;
        /// <summary>
        /// StringSprite - barque name.
        /// </summary>
        private static StringSprite barqueName;
        /// <summary>
        /// Byte. Used to store the current type of ship that can be offered to exchange. 
        /// 0 = galleon, 1 = fleut, 2 = caravel, 3 = barque.
        /// </summary>
        private static byte tradeState;

        /// <summary>
        /// Every element is created hidden. Show() only displays the main view, and the trade view
        /// is revealed by one of the *TradeMode methods.
        /// </summary>
        static WindowShipyard()
        {
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/" + "shipyard", Constants.Layers.Layer4);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();

            // Positions are taken from windowImage, so it must be constructed before any of these
            // sprites.
            shipHealth = new StringSprite(windowImage.X + 115, windowImage.Y + 290, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            shipHealth.Hide();
            repairCost = new StringSprite(windowImage.X + 115, windowImage.Y + 320, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            repairCost.Hide();
            shipType = new StringSprite(windowImage.X + 230, windowImage.Y + 170, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            shipType.Hide();
            cannonsPower = new StringSprite(windowImage.X + 230, windowImage.Y + 190, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            cannonsPower.Hide();
            maxCrew = new StringSprite(windowImage.X + 230, windowImage.Y + 210, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            maxCrew.Hide();
            maxHealth = new StringSprite(windowImage.X + 230, windowImage.Y + 230, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            maxHealth.Hide();
            accelerationRate = new StringSprite(windowImage.X + 230, windowImage.Y + 250, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            accelerationRate.Hide();
            maxSpeed = new StringSprite(windowImage.X + 230, windowImage.Y + 270, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            maxSpeed.Hide();
            maxCargo = new StringSprite(windowImage.X + 230, windowImage.Y + 290, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            maxCargo.Hide();
            shipPrice = new StringSprite(windowImage.X + 230, windowImage.Y + 310, string.Empty, Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            shipPrice.Hide();

            repair = new Button("Sprites/interface/buttons/window/" + "repair", "Sprites/interface/buttons/window/" + "repair", windowImage.X + 300, windowImage.Y + 300, (byte)Constants.Buttons.RepairShip);
            repair.Hide();
            repairCostSum = 0;
            shipPriceSum = 0;
            barque = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", "Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", windowImage.X + 50, windowImage.Y + 150, (byte)Constants.Buttons.ShipyardBarque);
            barque.Hide();
            caravel = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", "Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", windowImage.X + 140, windowImage.Y + 150, (byte)Constants.Buttons.ShipyardCaravel);
            caravel.Hide();
            fleut = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", "Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", windowImage.X + 230, windowImage.Y + 150, (byte)Constants.Buttons.ShipyardFleut);
            fleut.Hide();
            galleon = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", "Sprites/interface/buttons/window/shipyardIcons/" + "shipIcon", windowImage.X + 320, windowImage.Y + 150, (byte)Constants.Buttons.ShipyardGalleon);
            galleon.Hide();
            // buyShipPassive and buyShip sit at the same spot. ShowTradeMode always shows exactly
            // one of them, so the inactive image stands in for the buy button.
            buyShipPassive = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "buyPassive", "Sprites/interface/buttons/window/shipyardIcons/" + "buyPassive", windowImage.X + 60, windowImage.Y + 310, (byte)Constants.Buttons.BuyShipPassive);
            buyShipPassive.Hide();
            buyShip = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "buy", "Sprites/interface/buttons/window/shipyardIcons/" + "buy", windowImage.X + 60, windowImage.Y + 310, (byte)Constants.Buttons.BuyShip);
            buyShip.Hide();
            goBack = new Button("Sprites/interface/buttons/window/shipyardIcons/" + "backShipyard", "Sprites/interface/buttons/window/shipyardIcons/" + "backShipyard", windowImage.X + 120, windowImage.Y + 310, (byte)Constants.Buttons.BackToShipyard);
            goBack.Hide();
            // The asset given here is replaced by every *TradeMode method before the icon is
            // shown.
            shipBigIcon = new Sprite(windowImage.X + 45, windowImage.Y + 145, "Sprites/interface/ships/" + "billander", Constants.Layers.Layer8);
            shipBigIcon.Hide();
            // Name labels are placed from each button's image position, so the buttons must exist
            // before these labels.
            fleutName = new StringSprite(fleut.ButtonImage.X + 25, fleut.ButtonImage.Y + 70, "Fleut", Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            fleutName.Hide();
            galleonName = new StringSprite(galleon.ButtonImage.X + 20, galleon.ButtonImage.Y + 70, "Galleon", Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            galleonName.Hide();
            caravelName = new StringSprite(caravel.ButtonImage.X + 20, caravel.ButtonImage.Y + 70, "Caravel", Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            caravelName.Hide();
            barqueName = new StringSprite(barque.ButtonImage.X + 20, barque.ButtonImage.Y + 70, "Barque", Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
            barqueName.Hide();
        }
        /// <summary>
        /// Calls to register all methods invoking by this class.
        /// </summary>
        public static void RegisterEvents()
        {
            // Called from Show() each time the window opens. KillEvents() in Hide() must run
            // before the next Show(), or UpdateContent is subscribed twice.
            Engine.GameUpdated += UpdateContent;
        }
        /// <summary>
        /// Calls to remove all methods invoking by this class.
        /// </summary>
        public static void KillEvents()
        {
            Engine.GameUpdated -= UpdateContent;
        }
        /// <summary>
        /// Uses to start all methods which can be invoked by engine. 
        /// </summary>
        private static void UpdateContent()
        {
            // Only the close button is polled here. The other buttons' handlers are invoked from
            // outside this class.
            if (closeButton.OnClick)
            {
                Hide();
            }
        }
        /// <summary>
        /// Uses to update graphic interface and modes before trade with the galleon. 
        /// </summary>
        public static void GalleonTradeMode()
        {
            // tradeState must match the case numbers in BuyShip: 0 galleon, 1 fleut, 2 caravel, 3
            // barque.
            tradeState = (byte)Constants.ShipyardStates.Galleon;
            shipBigIcon.AssetName = "Sprites/interface/ships/" + "shipBigIcon";
            // shipType.Text is also compared with MainDatabase.PlayerShip.shipType in
            // ShowTradeMode to disable buying the current type, so the spelling must match the
            // player ship's type string.
            shipType.Text = Constants.ShipTypes.Galleon.name;
            cannonsPower.Text = "Cannons power: " + Constants.ShipTypes.Galleon.cannonsPower;
            accelerationRate.Text = "Acceleration: " + Constants.ShipTypes.Galleon.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + Constants.ShipTypes.Galleon.maxCargo;
            maxCrew.Text = "Max crew: " + Constants.ShipTypes.Galleon.maxCrew;
            maxHealth.Text = "Max health: " + Constants.ShipTypes.Galleon.maxHealth;
            maxSpeed.Text = "Max speed: " + Constants.ShipTypes.Galleon.maxSpeed;
            // The displayed price and shipPriceSum are separate and must be kept equal by hand.
            shipPrice.Text = "Price: 10000";
            shipPriceSum = 10000;
            ShowTradeMode();
        }
        /// <summary>
        /// Uses to update graphic interface and modes before trade with the caravel. 
        /// </summary>
        public static void CaravelTradeMode()
        {
            // tradeState 2 selects ChangePlayerShipToCaravel in BuyShip.
            tradeState = (byte)Constants.ShipyardStates.Caravel;
            shipBigIcon.AssetName = "Sprites/interface/ships/" + "shipBigIcon";
            shipType.Text = Constants.ShipTypes.Caravel.name;
            cannonsPower.Text = "Cannons power: " + Constants.ShipTypes.Caravel.cannonsPower;
            accelerationRate.Text = "Acceleration: " + Constants.ShipTypes.Caravel.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + Constants.ShipTypes.Caravel.maxCargo;
            maxCrew.Text = "Max crew: " + Constants.ShipTypes.Caravel.maxCrew;
            maxHealth.Text = "Max health: " + Constants.ShipTypes.Caravel.maxHealth;
            maxSpeed.Text = "Max speed: " + Constants.ShipTypes.Caravel.maxSpeed;
            shipPrice.Text = "Price: 5000";
            shipPriceSum = 5000;
            ShowTradeMode();
        }
        /// <summary>
        /// Uses to update graphic interface and modes before trade with the fleut. 
        /// </summary>
        public static void FleutTradeMode()
        {
            // tradeState 1 selects ChangePlayerShipToFleut in BuyShip.
            tradeState = (byte)Constants.ShipyardStates.Fleut;
            shipBigIcon.AssetName = "Sprites/interface/ships/" + "shipBigIcon";
            shipType.Text = Constants.ShipTypes.Fleut.name;
            cannonsPower.Text = "Cannons power: " + Constants.ShipTypes.Fleut.cannonsPower;
            accelerationRate.Text = "Acceleration: " + Constants.ShipTypes.Fleut.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + Constants.ShipTypes.Fleut.maxCargo;
            maxCrew.Text = "Max crew: " + Constants.ShipTypes.Fleut.maxCrew;
            maxHealth.Text = "Max health: " + Constants.ShipTypes.Fleut.maxHealth;
            maxSpeed.Text = "Max speed: " + Constants.ShipTypes.Fleut.maxSpeed;
            shipPrice.Text = "Price: 7000";
            shipPriceSum = 7000;
            ShowTradeMode();
        }
        /// <summary>
        /// Uses to update graphic interface and modes before trade with the barque. 
        /// </summary>
        public static void BarqueTradeMode()
        {
            // tradeState 3 selects ChangePlayerShipToBarque in BuyShip.
            tradeState = (byte)Constants.ShipyardStates.Barque;
            shipBigIcon.AssetName = "Sprites/interface/ships/" + "shipBigIcon";
            shipType.Text = Constants.ShipTypes.Barque.name;
            cannonsPower.Text = "Cannons power: " + Constants.ShipTypes.Barque.cannonsPower;
            accelerationRate.Text = "Acceleration: " + Constants.ShipTypes.Barque.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + Constants.ShipTypes.Barque.maxCargo;
            maxCrew.Text = "Max crew: " + Constants.ShipTypes.Barque.maxCrew;
            maxHealth.Text = "Max health: " + Constants.ShipTypes.Barque.maxHealth;
            maxSpeed.Text = "Max speed: " + Constants.ShipTypes.Barque.maxSpeed;
            shipPrice.Text = "Price: 1000";
            shipPriceSum = 1000;
            ShowTradeMode();
        }
        /// <summary>
        /// Uses to show all trade mode interface elements. Show or hide "Buy ship" and "Buy ship passive" buttons.
        /// </summary>
        private static void ShowTradeMode()
        {
            // HideMain runs after the trade elements are shown, so the main view is replaced
            // rather than overlaid. goBack is shown after it because HideMain does not touch it.
            windowImage.AssetName = "Sprites/interface/windowsBg/" + "shipyardTrade";
            shipBigIcon.Show();
            shipType.Show();
            cannonsPower.Show();
            accelerationRate.Show();
            maxCargo.Show();
            maxCrew.Show();
            maxHealth.Show();
            maxSpeed.Show();
            shipPrice.Show();
            HideMain();
            goBack.Show();
            // Buying is disabled when the balance would go negative or the offered type is already
            // owned. Example: balance 4000 and a caravel at 5000 give -1000, so the passive button
            // is shown. Exactly 5000 gives 0 and is allowed.
            if (MainDatabase.currentBalance - shipPriceSum < 0 || MainDatabase.PlayerShip.shipType.Equals(shipType.Text))
            {
                buyShip.Hide();
                buyShipPassive.Show();
            }
            else
            {
                buyShip.Show();
                buyShipPassive.Hide();
            }
        }
        /// <summary>
        /// Uses to buy a new ship. Relative fields and methods will be change after invoking it. 
        /// </summary>
        public static void BuyShip()
        {
            // tradeState values outside 0..3 change no ship, but the price below is still charged.
            switch (tradeState)
            {
                case (byte)Constants.ShipyardStates.Galleon: MainDatabase.PlayerShip.ChangePlayerShipToGalleon(); break;
                case (byte)Constants.ShipyardStates.Fleut: MainDatabase.PlayerShip.ChangePlayerShipToFleut(); break;
                case (byte)Constants.ShipyardStates.Caravel: MainDatabase.PlayerShip.ChangePlayerShipToCaravel(); break;
                case (byte)Constants.ShipyardStates.Barque: MainDatabase.PlayerShip.ChangePlayerShipToBarque(); break;
            }
            // No balance check here; BuyShip relies on being reachable only through the active buy
            // button that ShowTradeMode enables.
            MainDatabase.currentBalance -= shipPriceSum;
            MoneyStatus.UpdateBalance();
            // The crew is clamped to the new ship's capacity. Example: 150 crew moved to a caravel
            // with max crew 100 leaves 100.
            if (MainDatabase.PlayerShip.currentCrew > MainDatabase.PlayerShip.maxCrew)
            {
                MainDatabase.PlayerShip.currentCrew = MainDatabase.PlayerShip.maxCrew;
            }
            // A bought ship starts at full health, so there is nothing left to repair.
            PlayerShip.Health = MainDatabase.PlayerShip.maxHealth;
            GameInterface.HealthBar.SetToMax();
            repairCostSum = 0;
            // Re-evaluating the trade view now disables the buy button, because the player owns
            // this type.
            ShowTradeMode();
        }
        /// <summary>
        /// Uses to return from the trade mode to the shipyard's main view.
        /// </summary>
        public static void BackToShipyard()
        {
            HideTrade();
            ShowShipyard();
        }
        /// <summary>
        /// Uses to repair ship.
        /// </summary>
        public static void RepairShip()
        {
            // A cost above the balance repairs nothing. The ship gets its full health back, and
            // zeroing repairCostSum stops a second click from charging again; the texts show both.
            if (repairCostSum > MainDatabase.currentBalance)
                return;
            MainDatabase.currentBalance -= repairCostSum;
            MoneyStatus.UpdateBalance();
            repairCostSum = 0;
            PlayerShip.Health = MainDatabase.PlayerShip.maxHealth;
            GameInterface.HealthBar.SetToMax();
            ShowShipyard();
        }
        /// <summary>
        /// Uses to show window and start current mode in graphic interface for the shipyard window.
        /// </summary>
        public static void Show()
        {
            RegisterEvents();
            MainDatabase.InterfaceStatus.windowShipyardActive = true;
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();
            // Repair costs 2 per missing health point. Example: max 300 and health 220 give
            // (300-220)*2 = 160.
            repairCostSum = (MainDatabase.PlayerShip.maxHealth - PlayerShip.Health) * 2;
            ShowShipyard();
        }
        /// <summary>
        /// Uses to update graphic interface and modes before trade with any ships.
        /// </summary>
        private static void ShowShipyard()
        {
            windowImage.AssetName = "Sprites/interface/windowsBg/" + "shipyard";
            // Text is rebuilt on each entry, so values changed by a purchase appear after
            // returning from the trade view.
            shipHealth.Text = "Ship's health: " + PlayerShip.Health + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxHealth;
            repairCost.Text = "Repair cost: " + repairCostSum;
            shipHealth.Show();
            repairCost.Show();
            repair.Show();
            barque.Show();
            caravel.Show();
            fleut.Show();
            galleon.Show();
            fleutName.Show();
            galleonName.Show();
            caravelName.Show();
            barqueName.Show();
        }
        /// <summary>
        /// Uses to hide window and it's elements in graphic interface for the shipyard window.
        /// </summary>
        public static void Hide()
        {
            // Both views are hidden, so the window closes cleanly from either the main or the
            // trade view.
            KillEvents();
            MainDatabase.InterfaceStatus.windowShipyardActive = false;
            // FreezeSubinterface is reset here; it is set while the window is open.
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            HideMain();
            HideTrade();
        }

        /// <summary>
        /// goBack and both buy buttons are hidden here as well, so neither appears in the main
        /// view.
        /// </summary>
        private static void HideTrade()
        {
            maxCargo.Hide();
            cannonsPower.Hide();
            maxCrew.Hide();
            maxHealth.Hide();
            accelerationRate.Hide();
            maxSpeed.Hide();
            shipType.Hide();
            shipPrice.Hide();
            shipBigIcon.Hide();
            goBack.Hide();
            buyShip.Hide();
            buyShipPassive.Hide();
        }
        private static void HideMain()
        {
            shipHealth.Hide();
            repairCost.Hide();
            barque.Hide();
            caravel.Hide();
            fleut.Hide();
            galleon.Hide();
            repair.Hide();
            fleutName.Hide();
            galleonName.Hide();
            caravelName.Hide();
            barqueName.Hide();
        }
    }
}
