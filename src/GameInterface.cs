using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    //the Game Interface static class
    static class GameInterface
    {
        //navigation bar in the bottom
        static Sprite navbar;

        //game over window (pop-up)
        static Sprite gameOver;

        //stat background
        static Sprite stat;

        #region NAVBAR BUTTONS
        //location name badge in the bottom
        public static Sprite locationNameBadge;

        //cargo button
        static Button cargoButton;

        //relations button
        static Button relationsButton;

        //logbook button
        static Button logbookButton;

        //ship button
        static Button shipButton;

        //menu buttin
        static Button menuButton;

        //inventory buttin
        static Button inventoryButton;

        //close minimap buttin
        static Button closeMapButton;
        public static Button CloseMapButton
        {
            get { return GameInterface.closeMapButton; }
            set { GameInterface.closeMapButton = value; }
        }
        #endregion

        #region BARS
        //we need three bars in boarding interface
        public static ProgressBar leftCannonsBar; //cannons on the left
        public static ProgressBar rightCannonsBar; //cannons on the right
        public static ProgressBar healthBar; //health of the ship
        #endregion

        //stat window static set and get
        public static Sprite Stat
        {
            get { return GameInterface.stat; }
            set { GameInterface.stat = value; }
        }

        //left cannom bar static set and get
        public static ProgressBar LeftCannonsBar
        {
            get { return GameInterface.leftCannonsBar; }
            set { GameInterface.leftCannonsBar = value; }
        }

        //right cannom bar static set and get
        public static ProgressBar RightCannonsBar
        {
            get { return GameInterface.rightCannonsBar; }
            set { GameInterface.rightCannonsBar = value; }
        }

        //health bar static set and get
        public static ProgressBar HealthBar
        {
            get { return GameInterface.healthBar; }
            set { GameInterface.healthBar = value; }
        }

        //pop-up texts 
        static TexturedStringSprite gameMessage;

        //static constructor
        static GameInterface()
        {
            // Every element starts hidden and is shown by Show or a mode change.
            navbar = new Sprite(0, 0, "Sprites/interface/menu", Constants.Layers.Layer2);
            navbar.Hide();

            //location name badge
            locationNameBadge = new Sprite(Constants.InterfaceConsts.nameBadgeX, Constants.InterfaceConsts.nameBadgeY, "Sprites/interface/names/Santo_Domingo", Constants.Layers.Layer3);
            locationNameBadge.Hide();

            //navbar buttons
            logbookButton = new Button("Sprites/interface/buttons/navbar/menu_logbook",
                "Sprites/interface/buttons/navbarActive/menu_logbook",
                Constants.InterfaceConsts.logbookButtonX, Constants.InterfaceConsts.logbookButtonY,
                (byte)Constants.Buttons.Logbook);
            menuButton = new Button("Sprites/interface/buttons/navbar/menu_menu",
                "Sprites/interface/buttons/navbarActive/menu_menu",
                Constants.InterfaceConsts.menuButtonX, Constants.InterfaceConsts.menuButtonY,
                (byte)Constants.Buttons.MainMenu);
            cargoButton = new Button("Sprites/interface/buttons/navbar/menu_cargo",
                "Sprites/interface/buttons/navbarActive/menu_cargo",
                Constants.InterfaceConsts.cargoButtonX, Constants.InterfaceConsts.cargoButtonY,
                (byte)Constants.Buttons.Cargo);
            relationsButton = new Button("Sprites/interface/buttons/navbar/menu_relations",
                "Sprites/interface/buttons/navbarActive/menu_relations",
                Constants.InterfaceConsts.relationsButtonX, Constants.InterfaceConsts.relationsButtonY,
                (byte)Constants.Buttons.Relations);
            shipButton = new Button("Sprites/interface/buttons/navbar/menu_ship",
                "Sprites/interface/buttons/navbarActive/menu_ship",
                Constants.InterfaceConsts.shipButtonX, Constants.InterfaceConsts.shipButtonY,
                (byte)Constants.Buttons.Ship);
            inventoryButton = new Button("Sprites/interface/buttons/navbar/menu_inventory",
                "Sprites/interface/buttons/navbarActive/menu_inventory",
                Constants.InterfaceConsts.inventoryButtonX, Constants.InterfaceConsts.inventoryButtonY,
                (byte)Constants.Buttons.Inventory);
            closeMapButton = new Button("Sprites/interface/buttons/navbar/close",
                "Sprites/interface/buttons/navbarActive/close",
                632, 48,
                (byte)Constants.Buttons.CloseMap);
            closeMapButton.Hide();
            
            //gameover window
            gameOver = new Sprite(300, 300, "Sprites/interface/gameOver", Constants.Layers.Layer8);
            gameOver.Hide();

            //cannon stat window
            stat = new Sprite(100, 600, "Textures/stat", Constants.Layers.Layer6);
            stat.Hide();

            #region BARS
            //three bars in boarding interface
            leftCannonsBar = new ProgressBar("Textures/left1", "Textures/right1", "Textures/middle1",
                x: 105, y: 651);
            rightCannonsBar = new ProgressBar("Textures/left1", "Textures/right1", "Textures/middle1",
                x: 624, y: 651);
            healthBar = new ProgressBar("Textures/left2", "Textures/right2", "Textures/middle2",
                x: 366, y: 651);

            leftCannonsBar.Hide();
            rightCannonsBar.Hide();
            healthBar.Hide();
            #endregion

            // The message starts with no events. Each alert registers them again before setting it
            // to fade.
            gameMessage = new TexturedStringSprite(20, 20, "");
            gameMessage.KillEvents();
            
        }

        //hide all windows except upper navbar
        public static void HideAllWindows()
        {
            WindowCargo.Hide();
            WindowInventory.Hide();
            WindowLogbook.Hide();
            WindowRelations.Hide();
            WindowShip.Hide();

            WindowBank.Hide();
            WindowChurch.Hide();
            WindowPrison.Hide();
            WindowShipyard.Hide();
            WindowStore.Hide();
            WindowTavern.Hide();
            WindowGovernor.Hide();
        }

        //hide all location
        public static void Hide()
        {
            //hide all buttons
            navbar.Hide();
            locationNameBadge.Hide();
            cargoButton.Hide();
            relationsButton.Hide();
            logbookButton.Hide();
            shipButton.Hide();
            inventoryButton.Hide();
            menuButton.Hide();

            //hide status
            MoneyStatus.Hide();
            DateStatus.Hide();
        }

        //show all locations
        public static void Show()
        {
            //show buttons
            navbar.Show();
            // The location badge appears only in a colony.
            if (MainDatabase.InterfaceStatus.placement == (byte)Constants.Placements.InColony)
                locationNameBadge.Show();
            cargoButton.Show();
            relationsButton.Show();
            logbookButton.Show();
            shipButton.Show();
            inventoryButton.Show();
            menuButton.Show();

            //show status
            MoneyStatus.Show();
            DateStatus.Show();
        }

        //show gameover window
        public static void ShowGameOver()
        {
            gameOver.Show();
        }

        //Game Interface mode for driving the ship
        public static void ChangeToSeaMapMode()
        {
            // Sea map mode shifts the navbar and status 100 px right. Date and money are redrawn
            // so they pick up the new indent.
            navbar.AssetName = "Sprites/interface/menuSail";

            //hide default buttons and show close button
            cargoButton.Hide();
            relationsButton.Hide();
            logbookButton.Hide();
            shipButton.Hide();
            inventoryButton.Hide();
            menuButton.Hide();
            closeMapButton.Show();
            locationNameBadge.Hide();

            //move static date & money to the right
            navbar.X = 100;
            DateStatus.IndentX = 100;
            DateStatus.UpdateDate();
            MoneyStatus.IndentX = 100;
            MoneyStatus.UpdateBalance();
        }

        //close map button
        public static void ChangeToTownMode()
        {
            // This undoes sea map mode. The location badge is not shown again here; Show handles
            // it.
            navbar.AssetName = "Sprites/interface/menu";

            //close button hide
            closeMapButton.Hide();

            //show all buttons
            cargoButton.Show();
            relationsButton.Show();
            logbookButton.Show();
            shipButton.Show();
            inventoryButton.Show();
            menuButton.Show();

            navbar.X = 0;
            DateStatus.IndentX = 0;
            DateStatus.UpdateDate();
            MoneyStatus.IndentX = 0;
            MoneyStatus.UpdateBalance();
        }

        public static void ChangeToBattleMode()
        {
            // The navbar buttons keep their current state. Only the close button is hidden, and
            // everything shifts 250 px.
            navbar.AssetName = "Sprites/interface/menuBattle";

            //close button hide
            closeMapButton.Hide();

            navbar.X = 250;
            DateStatus.IndentX = 250;
            DateStatus.UpdateDate();
            MoneyStatus.IndentX = 250;
            MoneyStatus.UpdateBalance();


        }

        #region POP-UP NOTIFICATIONS
        //notification of a new entry in the logbook
        public static void AlertNewEntry()
        {
            // Both alerts share one sprite, so a new alert replaces the text of one that is still
            // showing.
            gameMessage.Text = "New entry in the logbook";
            gameMessage.RegisterEvents();
            gameMessage.SetToDisappearing();
        }

        //alert new item has been added
        public static void AlertNewItem()
        {
            gameMessage.Text = "New item added";
            gameMessage.RegisterEvents();
            gameMessage.SetToDisappearing();
        }
        #endregion

        //enable/disable close button, customized for map navigation mode
        public static void EnableCloseMapButton()
        {
            // This restores the normal images after DisableCloseMapButton.
            CloseMapButton.ActiveLoc = "Sprites/interface/buttons/navbarActive/close";
            CloseMapButton.IdleLoc = "Sprites/interface/buttons/navbar/close";
        }

        //disable close map button
        public static void DisableCloseMapButton()
        {
            // The passive image is used for both idle and active states, so hovering shows no
            // change.
            CloseMapButton.ActiveLoc = "Sprites/interface/buttons/navbar/closePassive";
            CloseMapButton.IdleLoc = "Sprites/interface/buttons/navbar/closePassive";
        }
    }
}
