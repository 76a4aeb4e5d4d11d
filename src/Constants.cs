/*
 * Holds the game's fixed tuning numbers, pixel positions, content asset paths, on-screen texts and
 * enumerations as nested classes of compile-time constants, plus one class of static fields that
 * carry engine objects and screen size at runtime. Other classes read these directly by nested
 * name: FadeScene uses BlackScreen, Layers and Draws, while WindowInventory uses InterfaceConsts,
 * ContentConsts, WindowModes, InventoryStates and Buttons. Several enums are cast to byte where
 * they are stored or passed, so a member's position in its enum is its stored value. Some
 * coordinates are screen positions, others are offsets that window code adds to a window
 * background's current X and Y.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
	/// <summary>
	/// Global game constants
	/// </summary>
	class Constants
	{
		/// <summary>
		/// Each ship type is its own nested class with the same seven members, read by name such as
		/// ShipTypes.Galleon.maxSpeed, so nothing here selects a type by value and a new type needs
		/// a class with matching member names. ShipyardStates and the Shipyard entries of Buttons
		/// list the four types in this same order.
		/// </summary>
		public class ShipTypes	
		{		
			public class Galleon				
			{			
				//How fast a ship accelerates			
				public const float accelerationRate	= 0.05f;			
				/// <summary>
				/// Galleon and Fleut top out at 2, Caravel and Barque at 3; every maxSpeed is above
				/// GameObjects.minimalShipSpeed of 1.5.
				/// </summary>
				public const float maxSpeed = 2;			
				public const int maxCargo = 200;			
				public const int cannonsPower = 20;			
				public const int maxCrew = 200;			
				public const int maxHealth = 500;			
				public const string name = "galleon";		
			}		
			public class Fleut					
			{			
				public const float accelerationRate	= 0.02f;			
				public const float maxSpeed = 2;			
				public const int maxCargo = 300;			
				public const int cannonsPower = 12;			
				public const int maxCrew = 80;			
				public const int maxHealth = 300;			
				public const string name = "fleut";		
			}		
			public class Caravel					
			{			
				public const float accelerationRate	= 0.08f;			
				public const float maxSpeed = 3;			
				public const int maxCargo = 100;			
				public const int cannonsPower = 10;			
				public const int maxCrew = 100;			
				public const int maxHealth = 300;			
				public const string name = "caravel";		
			}		
			public class Barque					
			{			
				public const float accelerationRate	= 0.01f;			
				public const float maxSpeed = 3;			
				public const int maxCargo = 50;			
				public const int cannonsPower = 5;			
				public const int maxCrew = 50;			
				public const int maxHealth = 100;			
				public const string name = "barque";		
			}
		}

		/// <summary>
		/// cannonBallSpeed and turningRate are shared by all ships, since none of the ShipTypes
		/// classes carries either value.
		/// </summary>
		public class BasicShip
		{
			public const float cannonBallSpeed = 10;
			public const float turningRate = 0.02f;
		}
		//Global camera constants
		public class Camera
		{
			public const float moveSpeed = 2;
			public const float scale = 1.0f;
		}
		//Draw layers
		public class Layers
		{
			/// <summary>
			/// Values fall by 0.01 from Layer1 (0.11) to Layer8 (0.04), all inside the 0 to 1 layer
			/// depth range SpriteBatch accepts. FadeScene puts its black screen on Layer8 and
			/// WindowInventory its background on Layer5; which end draws in front depends on the
			/// sort mode the drawing code uses.
			/// </summary>
			public const float Layer1 = 0.11f;
			public const float Layer2 = 0.1f;
			public const float Layer3 = 0.09f;
			public const float Layer4 = 0.08f;
			public const float Layer5 = 0.07f;
			public const float Layer6 = 0.06f;
			public const float Layer7 = 0.05f;
			public const float Layer8 = 0.04f;
		}
		/// <summary>
		/// Unlike the other nested classes these are mutable static fields set at runtime, not
		/// constants. WindowInventory's static constructor loads a font through theContentManager,
		/// so that field must be assigned before WindowInventory is first touched. WindowInventory
		/// parks a hidden window at gameHeight and treats a closing window as gone once its Y
		/// passes gameHeight.
		/// </summary>
		public class ContentConsts
		{
			//Engine content variables
			public static ContentManager theContentManager;
			public static GraphicsDevice device;
			public static Viewport viewport;
			public static int gameWidth;
			public static int gameHeight;
			public static float gameTimeMilleseconds;
			public static GameTime gameTime;
			public static GameServiceContainer services;
			public static GraphicsDeviceManager graphics;
		}
		public class SpecialCharacters
		{
			/// <summary>
			/// The separator carries a space on each side, so it can be joined between two values
			/// without extra padding.
			/// </summary>
			public const string slash = " / ";
		}
		public class InterfaceConsts
		{
			//Money and date info attributes
			public const int moneyInfoX = 310;
			public const int moneyInfoY = 62;
			public const int dateInfoX = 115;
			public const int dateInfoY = 65;
			public const int monthInfoIndentX = 5;
			public const int yearInfoIndentX = 11;

			/// <summary>
			/// Pixels per update: WindowInventory moves its background up by this while Opening and
			/// down by it while Disappearing, and moves the close button, item buttons, info text
			/// and back button with it on each draw.
			/// </summary>
			public const int windowSpeed = 5;
			public const int moneyMax = 999999;
			public const int nameBadgeX = 620;
			public const int nameBadgeY = 600;
			//Common intrface attributes
			public const int windowX = 250;
			/// <summary>
			/// From windowY 650 an opening window reaches windowMinY 180 after (650 − 180) / 5 = 94
			/// updates and then turns Static; the test is &lt;=, so a distance that is not a
			/// multiple of windowSpeed simply stops a few pixels past 180.
			/// </summary>
			public const int windowY = 650;
			public const int windowMinY = 180;
			public const string defaultFont = "Fonts/DefaultFont";
			public const string smallFont = "Fonts/SmallFont";
			public const string boardingQuantityFont = "Fonts/Boarding";
			public const string font2 = "Fonts/Font2";

			/// <summary>
			/// closeButtonX is added to windowX once at construction (250 + 380 = 630 px), while
			/// closeButtonY is added to the window's live Y on every draw, so the close button
			/// follows the window only vertically.
			/// </summary>
			public const int closeButtonX = 380;
			public const int closeButtonY = 50;
			/// <summary>
			/// Color is a struct and cannot be const, so these two are static fields;
			/// WindowInventory draws its item info text in colorInfo_2.
			/// </summary>
			public static Color colorInfo_1 = new Color(244, 229, 175);
			public static Color colorInfo_2 = new Color(86, 73, 61);
			
			public const int logbookButtonX = 635;
			public const int logbookButtonY = 51;
			public const int menuButtonX = 830;
			public const int menuButtonY = 48;
			public const int cargoButtonX = 573;
			public const int cargoButtonY = 47;
			public const int relationsButtonX = 705;
			public const int relationsButtonY = 48;
			public const int shipButtonX = 778;
			public const int shipButtonY = 46;
			public const int inventoryButtonX = 502;
			public const int inventoryButtonY = 52;
			/// <summary>
			/// Content asset names relative to the content root and without file extension, as the
			/// XNA ContentManager expects when loading; WindowInventory passes inventoryWinBg to
			/// its background Sprite.
			/// </summary>
			public const string cargoWinBg = "Sprites/interface/windowsBg/cargo";
			public const string relationsWinBg = "Sprites/interface/windowsBg/relations";
			public const string logbookWinBg = "Sprites/interface/windowsBg/logbook";
			public const string shipWinBg = "Sprites/interface/windowsBg/ship";
			public const string inventoryWinBg = "Sprites/interface/windowsBg/inventory";
			public const string tavernWinBg = "Sprites/interface/windowsBg/tavern";
			public const string shipyardWinBg = "Sprites/interface/windowsBg/shipyard";
			public const string storeWinBg = "Sprites/interface/windowsBg/store";
			public const string prisonWinBg = "Sprites/interface/windowsBg/prison";

			// Info window constants
			public const int infoShipX = 325;
			public const int namesShipX = 220;
			public const int crewY = 145;
			/// <summary>
			/// Info rows run down from crewY 145 to cannonsY 275 in steps of 42 to 45 px.
			/// </summary>
			public const int healthY = 187;
			public const int cargoY = 232;
			public const int cannonsY = 275;
			public const string crewName = "Crew";
			public const string healthName = "Health";
			public const string cargoName = "Cargo";
			public const string cannonsName = "Cannons power";

			//Relations window constants
			public const int spainRelationsX = 144;
			/// <summary>
			/// The four relation boxes form a 2×2 grid: columns at X 144 and 325, rows at Y 180 and
			/// 273.
			/// </summary>
			public const int spainRelationsY = 180;
			public const int hollandRelationsX = 144;
			public const int hollandRelationsY = 273;
			public const int englandRelationsX = 325;
			public const int englandRelationsY = 180;
			public const int franceRelationsX = 325;
			public const int franceRelationsY = 273;

			//Logbook window constants
			public const int subjButtonX = 50;
			/// <summary>
			/// WindowInventory reuses subjButtonX/subjButtonY to lay out inventory items: the first
			/// at window + (50, 130), each next one inventoryIndentX (90) further right, wrapping
			/// after 4 per row to a row 100 px lower, for at most nine items (indices 0 to 8). Item
			/// 5 is column 1, row 1: X = 250 + 50 + 90 = 390 with the window at windowX, Y = window
			/// Y + 130 + 100. Each title is centred under its button and sits 73 px below the
			/// button's top.
			/// </summary>
			public const int subjButtonY = 130;
			public const int subjTitleX = 55;
			public const int subjTitleY = 134;
			public const int logbookIndentY = 40;
			/// <summary>
			/// WindowInventory also places its item info text at window + (logX, logY) = (70, 140)
			/// and its back button at window + (backX, backY) = (50, 320), recomputed on each draw
			/// so both move with the window.
			/// </summary>
			public const int logX = 70;
			public const int logY = 140;
			public const int backX = 50;
			public const int backY = 320;

			//Shipshold window constants
			public const int rumX = 52;
			/// <summary>
			/// Goods sit in two rows of four, at Y 204 and 307, with X near 50, 144, 234 and 325; a
			/// few entries differ from their column by several pixels.
			/// </summary>
			public const int rumY = 204;
			public const int tobaccoX = 144;
			public const int tobaccoY = 204;
			public const int beefX = 234;
			public const int beefY = 204;
			public const int coconutX = 325;
			public const int coconutY = 204;
			public const int bricksX = 50;
			public const int bricksY = 307;
			public const int fruitsX = 144;
			public const int fruitsY = 307;
			public const int cannonX = 233;
			public const int cannonY = 307;
			public const int weaponsX = 330;
			public const int weaponsY = 307;

			//Inventory window constants
			public const int inventoryIndentX = 90;
		}
		/// <summary>
		/// Both towns give a splash box position for the same seven buildings: bank, church, city
		/// hall, store, shipyard, tavern and prison, matching the seven splashbox paths in
		/// SpritesLocs.
		/// </summary>
		public class SplashBoxes
		{
			public class SantoDomingo
			{
				public const int santoDomingoBankSplashBoxX = 529;
				public const int santoDomingoBankSplashBoxY = 180;
				public const int santoDomingoChurchSplashBoxX = 330;
				public const int santoDomingoChurchSplashBoxY = 170;
				public const int santoDomingoCityHallSplashBoxX = 609;
				public const int santoDomingoCityHallSplashBoxY = 187;
				public const int santoDomingoStoreSplashBoxX = 310;
				public const int santoDomingoStoreSplashBoxY = 330;
				public const int santoDomingoShipyardSplashBoxX = 220;
				public const int santoDomingoShipyardSplashBoxY = 400;
				public const int santoDomingoTavernSplashBoxX = 447;
				public const int santoDomingoTavernSplashBoxY = 334;
				public const int santoDomingoPrisonSplashBoxX = 180;
				public const int santoDomingoPrisonSplashBoxY = 150;
			}
			public class PortRoyal
			{
				public const int portRoyalBankSplashBoxX = 700;
				public const int portRoyalBankSplashBoxY = 325;
				public const int portRoyalChurchSplashBoxX = 235;
				public const int portRoyalChurchSplashBoxY = 130;
				public const int portRoyalCityHallSplashBoxX = 425;
				public const int portRoyalCityHallSplashBoxY = 165;
				public const int portRoyalStoreSplashBoxX = 545;
				public const int portRoyalStoreSplashBoxY = 350;
				public const int portRoyalShipyardSplashBoxX = 240;
				public const int portRoyalShipyardSplashBoxY = 415;
				public const int portRoyalTavernSplashBoxX = 253;
				public const int portRoyalTavernSplashBoxY = 360;
				public const int portRoyalPrisonSplashBoxX = 50;
				public const int portRoyalPrisonSplashBoxY = 278;
			}
		}
		public class BootyWindow
		{
			public const string windowBg = "Sprites/interface/windowsBg/booty";
			/// <summary>
			/// The \r\n pairs split each text into three lines; boardedText and sankText differ
			/// only in the middle phrase.
			/// </summary>
			public const string boardedText = "Congratulations! You and your faithful crew \r\nwon the boarding battle. Now it's a time for a \r\nbooty. Let's see what do they have...";

			public const string sankText = "Congratulations! You and your faithful crew \r\nsank the ship. Now it's a time for a \r\nbooty. Let's see what do they have...";

			public const string logbookBoarded = "Boarded a ship";
			public const string continueSailingButtonLoc = "Sprites/interface/buttons/window/continueSailingSmall";
		}

		/// <summary>
		/// Boarded and Sunk line up by name with boardedText and sankText above.
		/// </summary>
		public enum BootyWindowModes
		{
			Boarded,
			Sunk
		}

		//Bank window constants
		public class BankWindow
		{
			/// <summary>
			/// These strings carry leading or trailing spaces so they can be concatenated directly
			/// with a number, giving text like "Take: " followed by an amount and " gp".
			/// </summary>
			public const string windowBg = "Sprites/interface/windowsBg/bank";

			public const string take = "Take: ";
			public const string deposit = "Deposit: ";
			public const string returnCredit = "You must return the credit, total: ";
			public const string gp = " gold pieces";
			public const string gpShort = " gp";
			public const string SD = "Your deposit in Santo Domingo: ";
			public const string PR = "Your deposit in Port Royal: ";

			/// <summary>
			/// A step of 100, the same as ChurchWindow.moneyDiff; maxMoney of 1000 is ten such
			/// steps.
			/// </summary>
			public const int moneyDiff = 100;
			public const int maxMoney = 1000;
		}
		public class BoardingWindow
		{
			public const string windowBg = "Sprites/interface/windowsBg/boarding";
		}
		public class ChurchWindow
		{
			public const string windowBg = "Sprites/interface/windowsBg/church";
		
			public const int moneyDiff = 100;
			public const string gp = " gp";
			public const string total = "Total: ";
		}
		public class GovernorWindow
		{
			public const string windowBg = "Sprites/interface/windowsBg/governor";
		}
		public class MeetingWindow
		{
			public const string windowBg = "Sprites/interface/windowsBg/meeting";
		}
		public class TavernWindow
		{
			/// <summary>
			/// TavernWindow holds only this value; the tavern background path is
			/// InterfaceConsts.tavernWinBg.
			/// </summary>
			public const int hireCost = 10;
		}
		public class BuildingCoordinates
		{
			// Santo Domingo
			public class SantoDomingo
			{
				/// <summary>
				/// BuildingCoordinates has more entries than SplashBoxes: a decoration and two
				/// flags, none of which has a splash box. The shipyard sits at (250, 450) in both
				/// towns.
				/// </summary>
				public const int santoDomingoBankX = 530;
				public const int santoDomingoBankY = 145;
				public const int santoDomingoChurchX = 325;
				public const int santoDomingoChurchY = 225;
				public const int santoDomingoCityHallX = 591;
				public const int santoDomingoCityHallY = 217;
				public const int santoDomingoDecorationX = 545;
				public const int santoDomingoDecorationY = 353;
				public const int santoDomingoPrisonX = 210;
				public const int santoDomingoPrisonY = 210;
				public const int santoDomingoShipyardX = 250;
				public const int santoDomingoShipyardY = 450;
				public const int santoDomingoStoreX = 330;
				public const int santoDomingoStoreY = 365;
				public const int santoDomingoTavernX = 460;
				public const int santoDomingoTavernY = 390;
				public const int santoDomingoFlag1X = 635;
				public const int santoDomingoFlag1Y = 218;
				public const int santoDomingoFlag2X = 695;
				public const int santoDomingoFlag2Y = 315;
			}

			// Port Royal
			public class PortRoyal
			{		
				public const int portRoyalBankX = 690;
				public const int portRoyalBankY = 274;
				public const int portRoyalChurchX = 245;
				public const int portRoyalChurchY = 170;
				public const int portRoyalCityHallX = 377;
				public const int portRoyalCityHallY = 200;
				public const int portRoyalDecorationX = 420;
				public const int portRoyalDecorationY = 435;
				public const int portRoyalPrisonX = 74;
				public const int portRoyalPrisonY = 313;
				public const int portRoyalShipyardX = 250;
				public const int portRoyalShipyardY = 450;
				public const int portRoyalStoreX = 550;
				public const int portRoyalStoreY = 378;
				public const int portRoyalTavernX = 230;
				public const int portRoyalTavernY = 280;
				public const int portRoyalFlag1X = 372;
				public const int portRoyalFlag1Y = 238;
				public const int portRoyalFlag2X = 482;
				public const int portRoyalFlag2Y = 273;
			}
		}
		public class LocBadges
		{
			public const string santoDomingo = "Santo_Domingo";
			public const string portRoyal = "portRoyalBadge";
		}
		public class SpritesLocs
		{
			// Sprites for logbook
			public const string journalSubjPassive = "Sprites/interface/windowsBg/journal_subject";
			public const string journalSubjActive = "Sprites/interface/windowsBg/journal_subject_overlay";
			/// <summary>
			/// The trailing slash marks digits, months and names as folder prefixes to which a file
			/// name is appended, as spanishFlag and englishFlag are below.
			/// </summary>
			public const string digits = "Sprites/interface/numbers/";
			public const string months = "Sprites/interface/months/";
			public const string names = "Sprites/interface/names/";
			public class DefaultGUI
			{
				public const string forward = "Sprites/interface/buttons/window/forward";
				public const string forwardOverlay = "Sprites/interface/buttons/window/forwardOverlay";
				public const string backward = "Sprites/interface/buttons/window/backward";
				public const string backwardOverlay = "Sprites/interface/buttons/window/backwardOverlay";
			}
			public class Bank
			{
				public const string putDeposit = "Sprites/interface/buttons/window/putDeposit";
				public const string putDepositOverlay = "Sprites/interface/buttons/window/putDepositOverlay";
				public const string withdrawal = "Sprites/interface/buttons/window/withdrawal";
				public const string withdrawalOverlay = "Sprites/interface/buttons/window/withdrawalOverlay";
				public const string take = "Sprites/interface/buttons/window/take";
				public const string takeOverlay = "Sprites/interface/buttons/window/takeOverlay";
				public const string returnCredit = "Sprites/interface/buttons/window/returnCredit";
				public const string returnCreditOverlay = "Sprites/interface/buttons/window/returnCreditOverlay";
			}

			// Navbar textures
			public const string navbar = "Sprites/interface/menu";
			public const string buttonSpritesLoc = "Sprites/interface/buttons/";
			/// <summary>
			/// Concatenating const strings is done at compile time, so these stay const. Each
			/// button path spells out its folder itself instead of building on activeButtonsLoc or
			/// idleButtonsLoc, so moving a folder means changing both kinds of entry.
			/// </summary>
			public const string activeButtonsLoc = buttonSpritesLoc + "navbarActive/";
			public const string cargoNavbarButtonActive = buttonSpritesLoc + "navbarActive/menu_cargo";
			public const string relationsNavbarButtonActive = buttonSpritesLoc + "navbarActive/menu_relations";
			public const string logbookNavbarButtonActive = buttonSpritesLoc + "navbarActive/menu_logbook";
			public const string closeMapNavbarButtonActive = buttonSpritesLoc + "navbarActive/close";
			public const string inventoryNavbarButtonActive = buttonSpritesLoc + "navbarActive/menu_inventory";
			public const string shipNavbarButtonActive = buttonSpritesLoc + "navbarActive/menu_ship";
			public const string menuNavbarButtonActive = buttonSpritesLoc + "navbarActive/menu_menu";
			public const string idleButtonsLoc = buttonSpritesLoc + "navbar/";
			public const string cargoNavbarButtonIdle = buttonSpritesLoc + "navbar/menu_cargo";
			public const string relationsNavbarButtonIdle = buttonSpritesLoc + "navbar/menu_relations";
			public const string logbookNavbarButtonIdle = buttonSpritesLoc + "navbar/menu_logbook";
			public const string inventoryNavbarButtonIdle = buttonSpritesLoc + "navbar/menu_inventory";
			public const string closeMapNavbarButtonIdle = buttonSpritesLoc + "navbar/close";
			public const string closeMapNavbarButtonPassive = buttonSpritesLoc + "navbar/closePassive";
			public const string shipNavbarButtonIdle = buttonSpritesLoc + "navbar/menu_ship";
			public const string menuNavbarButtonIdle = buttonSpritesLoc + "navbar/menu_menu";
			public const string backButton = buttonSpritesLoc + "window/backToLogbook";
			public const string closeButton = buttonSpritesLoc + "window/x";
			public const string closeButtonOverlay = buttonSpritesLoc + "window/xOverlay";

			// Scene textures

			public const string santoDomingoBackground = "Sprites/scenes/santoDomingo";
			public const string portRoyalBackground = "Sprites/scenes/portRoyal";
			public const string worldMapBackground = "Sprites/scenes/worldMap";
			/// <summary>
			/// Unlike the other backgrounds this one lives under Textures rather than
			/// Sprites/scenes.
			/// </summary>
			public const string worldMapBackgroundPassive = "Textures/mapPassive";
			public const string seaBackground = "Sprites/scenes/sea";
			public const string bank1 = "Sprites/scenes/colonyObjects/buildings/bank1";
			public const string church1 = "Sprites/scenes/colonyObjects/buildings/church1";
			public const string cityHall1 = "Sprites/scenes/colonyObjects/buildings/cityHall1";
			public const string decoration1 = "Sprites/scenes/colonyObjects/buildings/decoration1";
			public const string prison1 = "Sprites/scenes/colonyObjects/buildings/prison1";
			public const string shipyard1 = "Sprites/scenes/colonyObjects/buildings/shipyard1";
			public const string store1 = "Sprites/scenes/colonyObjects/buildings/store1";
			public const string tavern1 = "Sprites/scenes/colonyObjects/buildings/tavern1";
			public const string bank2 = "Sprites/scenes/colonyObjects/buildings/bank2";
			public const string church2 = "Sprites/scenes/colonyObjects/buildings/church2";
			public const string cityHall2 = "Sprites/scenes/colonyObjects/buildings/cityHall2";
			public const string prison2 = "Sprites/scenes/colonyObjects/buildings/prison2";
			public const string shipyard2 = "Sprites/scenes/colonyObjects/buildings/shipyard2";
			public const string store2 = "Sprites/scenes/colonyObjects/buildings/store2";
			public const string tavern2 = "Sprites/scenes/colonyObjects/buildings/tavern2";
			public const string spanishFlag = "Sprites/scenes/colonyObjects/spanishFlag/";
			public const string englishFlag = "Sprites/scenes/colonyObjects/englishFlag/";
			public const string bankSplashbox = "Sprites/scenes/colonyObjects/subinterface/bank";
			public const string churchSplashbox = "Sprites/scenes/colonyObjects/subinterface/church";
			public const string cityHallSplashbox = "Sprites/scenes/colonyObjects/subinterface/hall";
			public const string shipyardSplashbox = "Sprites/scenes/colonyObjects/subinterface/shipyard";
			public const string storeSplashbox = "Sprites/scenes/colonyObjects/subinterface/store";
			public const string tavernSplashbox = "Sprites/scenes/colonyObjects/subinterface/tavern";
			public const string prisonSplashbox = "Sprites/scenes/colonyObjects/subinterface/prison";
		}
		public class WaterSurface
		{
			//Ocean water
			public const string waterTexture = "Textures/waterTexture";
		}
		public class BlackScreen
		{	
			//Black screen during scene switches
			public const string blackTexture = "Sprites/scenes/blackScreen";
			/// <summary>
			/// FadeScene steps the black screen's alpha by deltaOpacity each update: it climbs from
			/// minOpacity while below maxOpacity, then falls until it equals minOpacity exactly.
			/// 255 = 51 × 5, so each direction takes 51 updates and lands exactly on both bounds;
			/// deltaOpacity must keep dividing 255 for the == test on 0 to be reached.
			/// </summary>
			public const byte maxOpacity = 255;			
			public const byte minOpacity = 0;
			public const byte deltaOpacity = 5;
		}
		public class MainMenu
		{
			public const string lighthouse = "MainMenu/lh";
			public const string lighthouseRefl = "MainMenu/lh2";
			public const string background = "MainMenu/bg";
			public const string logo = "MainMenu/logo";
			public const string cloud = "MainMenu/cloud";
		}
		public class GameObjects
		{
			public const string cannonballTexture = "Textures/cannonball";
			public const string cloudTexture = "Textures/cloud";
			
			// Clouds settings
			public const int cloudShadowIndent = 25;
			public const int cloudMaxX = 1000;
			public const int cloudMaxY = 1000;
			public const int maxCloudsCount = 4;

			// Max waiting time for fire

			public const int maxFireWait = 100;
			/// <summary>
			/// 1.5 is below the maxSpeed of every ship type (2 or 3).
			/// </summary>
			public const float minimalShipSpeed = 1.5f;

			// Right-side cannons offsets

			public const int firstBallROffsetX = 0;
			/// <summary>
			/// Right and left ball offsets mirror each other in Y: right side (0, 20), (20, 20),
			/// (−20, 20), left side the same X values with Y −20, spreading three balls 20 px
			/// either side of the reference point.
			/// </summary>
			public const int firstBallROffsetY = 20;
			public const int secondBallROffsetX = 20;
			public const int secondBallROffsetY = 20;
			public const int thirdBallROffsetX = -20;
			public const int thirdBallROffsetY = 20;

			// Left-side cannons offsets

			public const int firstBallLOffsetX = 0;
			public const int firstBallLOffsetY = -20;
			public const int secondBallLOffsetX = 20;
			public const int secondBallLOffsetY = -20;
			public const int thirdBallLOffsetX = -20;
			public const int thirdBallLOffsetY = -20;

			//  Enemy ship cannon's range

			public const int enemyShipCannonRangeLOffsetX = 0;
			/// <summary>
			/// The left and right range offsets mirror each other at ±100 px in Y with no X shift.
			/// </summary>
			public const int enemyShipCannonRangeLOffsetY = 100;
			public const int enemyShipCannonRangeROffsetX = 0;
			public const int enemyShipCannonRangeROffsetY = -100;

			// Enemy ship default appearance position
			public const int enemyShipDefaultX = 200;
			public const int enemyShipDefaultY = 200;

			// Enemy ship directional indent
			public const int enemyShipDirIndentX = 100;
			public const int enemyShipDirIndentY = 50;

			// Textures locations
			public const string enemyShipTexture = "Textures/ship";
			public const string enemyShipRange = "Textures/enemyCannonsRange";
		}
		public enum StringDraws
		{
			RegularColor,
			ColorWithAlpha
		}
		public enum WaterSpriteDraws
		{
			Camera2D,
			ImmediateSorting
		}
		public enum Locations
		{
			/// <summary>
			/// SantoDomingo then PortRoyal is the same order used by SplashBoxes,
			/// BuildingCoordinates and Routes.
			/// </summary>
			SantoDomingo,
			PortRoyal
		}
		//Button IDs used in:
		//Buttons.cs
		//Logbook.cs
		public enum Buttons
		{
			//Interface buttons
			Cargo,
			/// <summary>
			/// Members number from Cargo = 0 to IssueLetterOfMarqueEngland = 60, 61 in all. They
			/// are cast to byte as button IDs, as WindowInventory does with CloseButton and
			/// BackToInventory, so the list must stay below 256 members, and inserting one
			/// renumbers every member after it.
			/// </summary>
			Relations,
			Logbook,
			Ship,
			MainMenu,
			CloseButton,
			LogbookSubject,
			BackToLogbook,
			Inventory,
			InventoryButton,
			BackToInventory,
			LogbookBackward,
			LogbookForward,
			Withdrawal,
			IncreaseCredit,
			DecreaseCredit,
			TakeCredit,
			ReturnCredit,
			IncreaseDeposit,
			DecreaseDeposit,
			PutOnDeposit,
			CloseMap,
			StartBattle,
			KeepSailing,
			AskForNews,
			ContinueSailingAfterBooty,
			CoconutTrade,
			RumTrade,
			TobaccoTrade,
			BeefTrade,
			BricksTrade,
			FruitsTrade,
			CannonballsTrade,
			WeaponsTrade,
			Buy,
			Sell,
			BackToStore,
			Pray,
			PrayPassive,
			IncreaseChurchDonation,
			DecreaseChurchDonation,
			ChurchDonate,
			HireCrew,
			HearTavernNews,
			IncreaseHiring,
			DecreaseHiring,
			RepairShip,
			ShipyardGalleon,
			ShipyardFleut,
			ShipyardCaravel,
			ShipyardBarque,
			BuyShip,
			BuyShipPassive,
			BackToShipyard,
			StartGame,
			ResumeGame,
			QuitGame,
			AcquireMissionSpain,
			AcquireMissionEngland,
			IssueLetterOfMarqueSpain,
			IssueLetterOfMarqueEngland
		}

		//Draw type, required for Engine SpriteDraw function
		public enum Draws
		{
			/// <summary>
			/// Cast to byte and passed to Sprite, as FadeScene does with ImmediateSorting2D, whose
			/// value is 1.
			/// </summary>
			Static2D,
			ImmediateSorting2D,
			StaticScale2D,
			Camera2D,
			CameraAddiviteBlending2D
		}
		//Steady window statuses used in:
		//Bank.cs, Church.cs, Logbook
		public enum WindowModes
		{
			/// <summary>
			/// WindowInventory cycles Closed → Opening → Static → Disappearing → Closed, comparing
			/// its stored byte with each cast member, so appending a mode leaves those comparisons
			/// intact while reordering changes stored values.
			/// </summary>
			Opening,
			Static,
			Disappearing,
			Closed,
			ClosingStatic
		}
		//Water viarations type, is used in the wave drawing process
		public enum Waves
		{
			Flood,
			Ebb
		}
		
		//All navbar sub-windows modes
		public enum LogbookStates
		{
			SubjectsList,
			TheLog
		}
		/// <summary>
		/// InventoryList is the starting state and the one Hide restores; ShowItemInfo switches to
		/// TheItemInfo and ShowInventoryList switches back.
		/// </summary>
		public enum InventoryStates
		{
			InventoryList,
			TheItemInfo
		}
		public enum EnemyShipStates
		{
			ReachingOpponent,
			Boarding,
			RunningAway
		}
		//Update draw type, required for Camera and Water classes
		public enum Water3DStatus
		{
			Up,
			Down
		}

		// Different ways of the ship turning, used in ShipMechanics
		public enum ShipTurning
		{
			/// <summary>
			/// None is a value of its own, so a ship that is not turning needs no separate flag.
			/// </summary>
			Left,
			Right,
			None
		}
		// Trade items IDs
		public enum TradeStates
		{
			/// <summary>
			/// This order differs from the trade entries in Buttons, which start at CoconutTrade
			/// and end at WeaponsTrade, so a value from one enum cannot be turned into the other by
			/// subtracting an offset.
			/// </summary>
			Weapons,
			Cannonballs,
			Bricks,
			Tobacco,
			Beef,
			Fruits,
			Rum,
			Coconut
		}
		// Ship building statuses
		public enum ShipyardStates
		{
			/// <summary>
			/// Same order as the Shipyard entries in Buttons, so an offset works here:
			/// (byte)Buttons.ShipyardFleut − (byte)Buttons.ShipyardGalleon = 48 − 47 = 1 =
			/// (byte)ShipyardStates.Fleut.
			/// </summary>
			Galleon,
			Fleut,
			Caravel,
			Barque
		}
		public enum Placements
		{
			InColony,
			OnMap,
			DuringBattle
		}
		/// <summary>
		/// The two members are the two directions between the two Locations members.
		/// </summary>
		public enum Routes
		{
			SantoDomingoToPortRoyal,
			PortRoyalToSantoDomingo
		}
	}
}
