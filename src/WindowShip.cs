/*
 * Ship-status window that slides up from the bottom of the screen, stays until its close button is
 * clicked, then slides back down. OpenAnimated sets the Opening mode and calls Show, which
 * subscribes UpdateContent to Engine.GameUpdated, fills the texts and sets the shared interface
 * flags. Each frame, UpdateContent advances the mode and DrawContent repositions every widget
 * relative to the background image, so they all move with it. Hide unsubscribes, clears the flags
 * and resets the position and mode.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
	internal static class WindowShip
	{
		private static Sprite windowImage;

		private static Button closeButton;

		/// <summary>
		/// Holds a Constants.WindowModes value: Closed, Opening, Static or Disappearing.
		/// </summary>
		private static byte windowMode;

		private static StringSprite crew;

		private static StringSprite health;

		private static StringSprite cargo;

		private static StringSprite cannons;

		private static StringSprite crewText;

		private static StringSprite healthText;

		private static StringSprite cargoText;

		private static StringSprite cannonsText;

		private static StringSprite shipType;

		private static Sprite shipIcon;

		/// <summary>
		/// Each call adds one subscription, so it must be paired with KillEvents. Opening twice
		/// without Hide would run UpdateContent twice per frame and double the slide speed.
		/// </summary>
		public static void RegisterEvents()
		{
			Engine.GameUpdated += UpdateContent;
		}

		public static void KillEvents()
		{
			Engine.GameUpdated -= UpdateContent;
		}

		private static void UpdateContent()
		{
			// Closed does nothing, and any mode not handled in the switch also does nothing.
			if (windowMode != (byte)Constants.WindowModes.Closed)
			{
				switch (windowMode)
				{
					case (byte)Constants.WindowModes.Opening:
						// The image moves up windowSpeed pixels per frame and stops once Y reaches
						// windowMinY. Y is not clamped, so it can end up to one step past
						// windowMinY.
						windowImage.Y -= Constants.InterfaceConsts.windowSpeed;
						if (windowImage.Y <= Constants.InterfaceConsts.windowMinY)
						{
							windowMode = (byte)Constants.WindowModes.Static;
						}
						DrawContent();
						return;
					case (byte)Constants.WindowModes.Disappearing:
						windowImage.Y += Constants.InterfaceConsts.windowSpeed;
						// Once the image is fully below the bottom of the screen, Hide
						// unsubscribes and resets Y; DrawContent still runs once afterwards using
						// the reset Y.
						if (windowImage.Y > Constants.ContentConsts.gameHeight)
						{
							Hide();
							windowMode = (byte)Constants.WindowModes.Closed;
						}
						DrawContent();
						return;
					case (byte)Constants.WindowModes.Static:
						// Static mode polls the close button every frame, and a click starts the
						// slide down.
						if (closeButton.OnClick)
						{
							windowMode = (byte)Constants.WindowModes.Disappearing;
						}
						DrawContent();
						return;
				}
				return;
			}
		}

		private static void DrawContent()
		{
			// Only the close button's Y follows the window; its X stays at the 630 set in the
			// constructor.
			closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;
			// Value texts are centred on the column at windowImage.X + infoShipX + 30, so a text
			// measuring 40 pixels wide starts 20 pixels left of it. The labels below are
			// left-aligned at namesShipX.
			crew.X = windowImage.X + Constants.InterfaceConsts.infoShipX + 30 - (int)crew.Font.MeasureString(crew.Text).X / 2;
			crew.Y = windowImage.Y + Constants.InterfaceConsts.crewY;
			health.X = windowImage.X + Constants.InterfaceConsts.infoShipX + 30 - (int)health.Font.MeasureString(health.Text).X / 2;
			health.Y = windowImage.Y + Constants.InterfaceConsts.healthY;
			cargo.X = windowImage.X + Constants.InterfaceConsts.infoShipX + 30 - (int)cargo.Font.MeasureString(cargo.Text).X / 2;
			cargo.Y = windowImage.Y + Constants.InterfaceConsts.cargoY;
			cannons.X = windowImage.X + Constants.InterfaceConsts.infoShipX + 30 - (int)cannons.Font.MeasureString(cannons.Text).X / 2;
			cannons.Y = windowImage.Y + Constants.InterfaceConsts.cannonsY;
			crewText.X = windowImage.X + Constants.InterfaceConsts.namesShipX;
			crewText.Y = windowImage.Y + Constants.InterfaceConsts.crewY;
			healthText.X = windowImage.X + Constants.InterfaceConsts.namesShipX;
			healthText.Y = windowImage.Y + Constants.InterfaceConsts.healthY;
			cargoText.X = windowImage.X + Constants.InterfaceConsts.namesShipX;
			cargoText.Y = windowImage.Y + Constants.InterfaceConsts.cargoY;
			cannonsText.X = windowImage.X + Constants.InterfaceConsts.namesShipX;
			cannonsText.Y = windowImage.Y + Constants.InterfaceConsts.cannonsY;
			// The ship type is centred on windowImage.X + 125, and the icon sits at fixed offsets
			// from the image.
			shipType.X = windowImage.X + 50 + 75 - (int)shipType.Font.MeasureString(shipType.Text).X / 2;
			shipType.Y = windowImage.Y + 280;
			shipIcon.X = windowImage.X + 75;
			shipIcon.Y = windowImage.Y + 158;
		}

		public static void OpenAnimated()
		{
			// The mode is set before Show, so the first GameUpdated after opening already moves
			// the window.
			windowMode = (byte)Constants.WindowModes.Opening;
			Show();
		}

		private static void Show()
		{
			// Cargo is recalculated before the texts are built, and RefreshData recalculates it
			// again. The DrawContent call at the end places every widget before the first frame,
			// so nothing appears at the constructor's x of 0.
			RegisterEvents();
			MainDatabase.PlayerShip.CalculateCurrentCargo();
			RefreshData();
			MainDatabase.InterfaceStatus.windowShipActive = true;
			// Sets windowShipActive and FreezeSubinterface for other code to read while the window
			// is open; Hide sets both back to false.
			TownScene.FreezeSubinterface = true;
			closeButton.Show();
			windowImage.Show();
			crew.Show();
			health.Show();
			cargo.Show();
			cannons.Show();
			crewText.Show();
			healthText.Show();
			cargoText.Show();
			cannonsText.Show();
			shipType.Show();
			shipIcon.Show();
			DrawContent();
		}

		public static void Hide()
		{
			KillEvents();
			MainDatabase.InterfaceStatus.windowShipActive = false;
			TownScene.FreezeSubinterface = false;
			closeButton.Hide();
			windowImage.Hide();
			crewText.Hide();
			healthText.Hide();
			cargoText.Hide();
			cannonsText.Hide();
			crew.Hide();
			health.Hide();
			cargo.Hide();
			cannons.Hide();
			shipType.Hide();
			shipIcon.Hide();
			// Parking the image at the screen height makes the next opening start from the bottom
			// edge.
			windowImage.Y = Constants.ContentConsts.gameHeight;
			windowMode = (byte)Constants.WindowModes.Closed;
		}

		public static void RefreshData()
		{
			MainDatabase.PlayerShip.CalculateCurrentCargo();
			// Each count is formatted as the current value, the slash constant, then the maximum.
			// Cannons shows a single value, and health is read from the static PlayerShip.Health
			// rather than from MainDatabase.PlayerShip.
			crew.Text = MainDatabase.PlayerShip.currentCrew.ToString() + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxCrew.ToString();
			health.Text = PlayerShip.Health.ToString() + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxHealth.ToString();
			cargo.Text = MainDatabase.PlayerShip.currentCargo.ToString() + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxCargo.ToString();
			cannons.Text = MainDatabase.PlayerShip.cannonsPower.ToString();
			shipType.Text = MainDatabase.PlayerShip.shipType;
			shipIcon.AssetName = "Sprites/interface/ships/billander";
		}

		// Constructors
		static WindowShip()
		{
			// Starts Closed with every widget hidden. The texts and the x of 0 set here are
			// placeholders that RefreshData and DrawContent replace when the window is shown.
			// Fonts and textures load here, so theContentManager must already be set.
			windowMode = (byte)Constants.WindowModes.Closed;
			windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowY, "Sprites/interface/windowsBg/ship", Constants.Layers.Layer5);
			windowImage.Hide();
			closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
			closeButton.Hide();
			crew = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.currentCrew.ToString() + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxCrew.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			crew.Hide();
			health = new StringSprite(0, windowImage.Y, PlayerShip.Health.ToString() + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxHealth.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			health.Hide();
			cargo = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.currentCargo.ToString() + Constants.SpecialCharacters.slash + MainDatabase.PlayerShip.maxCargo.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			cargo.Hide();
			cannons = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.cannonsPower.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			cannons.Hide();
			crewText = new StringSprite(0, windowImage.Y, Constants.InterfaceConsts.crewName, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			crewText.Hide();
			healthText = new StringSprite(0, windowImage.Y, Constants.InterfaceConsts.healthName, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			healthText.Hide();
			cargoText = new StringSprite(0, windowImage.Y, Constants.InterfaceConsts.cargoName, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			cargoText.Hide();
			cannonsText = new StringSprite(0, windowImage.Y, Constants.InterfaceConsts.cannonsName, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			cannonsText.Hide();
			shipType = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.shipType, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_1);
			shipType.Hide();
			shipIcon = new Sprite(0, windowImage.Y, "Sprites/interface/ships/billander", Constants.Layers.Layer6);
			shipIcon.Hide();
		}
	}
}
