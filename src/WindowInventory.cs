using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OpenSea
{
	/// <summary>
	/// Class that performs the inventory navigation
	/// </summary>
	static class WindowInventory
	{
		// Main window sprite
		private static Sprite windowImage;
		
		// Closes the window
		private static Button closeButton;
		
		// Current window draw mode
		private static byte windowMode;
		
		// Current window state
		private static byte currentState;
		
		// A textbox with an item info
		private static StringSprite theItemInfo;
		
		// Button that goes back to inventory
		private static Button back;
		/// <summary>
		/// Creates and sets up the inventory window
		/// </summary>
		static WindowInventory()
		{
			// Windows start Closed, so UpdateContent does nothing until OpenAnimated.
			windowMode = (byte)Constants.WindowModes.Closed;
			windowImage = new Sprite(Constants.InterfaceConsts.windowX,Constants.InterfaceConsts.windowY,Constants.InterfaceConsts.inventoryWinBg,Constants.Layers.Layer5);
			windowImage.Hide();
			// The 999 Y is only a starting value. DrawContent moves the button to windowImage.Y +
			// closeButtonY every update.
			closeButton = new Button(Constants.SpritesLocs.closeButton,Constants.SpritesLocs.closeButton,Constants.InterfaceConsts.windowX + Constants.InterfaceConsts.closeButtonX, 999, (byte)Constants.Buttons.CloseButton);
			closeButton.Hide();
			back = new Button(Constants.SpritesLocs.backButton, Constants.SpritesLocs.backButton,
							  windowImage.X + Constants.InterfaceConsts.backX, windowImage.Y + Constants.InterfaceConsts.backY, (byte)Constants.Buttons.BackToInventory);
			back.ButtonImage.Hide();
			// Needs ContentConsts.theContentManager set beforehand, because the font loads in this
			// static constructor.
			theItemInfo = new StringSprite(windowImage.X + Constants.InterfaceConsts.logX, windowImage.Y + Constants.InterfaceConsts.logY, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>(Constants.InterfaceConsts.defaultFont), Constants.InterfaceConsts.colorInfo_2);
			theItemInfo.Hide();
			currentState = (byte)Constants.InventoryStates.InventoryList;
		}
		/// <summary>
		/// Turns the inventory window on
		/// </summary>
		public static void RegisterEvents()
		{
			// Show calls this. Calling it twice would run UpdateContent twice per update.
			Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
			
		}
		/// <summary>
		/// Turns the inventory window off
		/// </summary>
		public static void KillEvents()
		{
			Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
		}
		/// <summary>
		/// Updates the window: open it or close it
		/// </summary>
		private static void UpdateContent()
		{
			if (windowMode != (byte)Constants.WindowModes.Closed)
			{
				switch (windowMode)
				{
					// Checks if opening is ready, draws the content
					case (byte)Constants.WindowModes.Opening:
				
						// Moves the window up 5 px per update until windowMinY is reached.
						windowImage.Y -= Constants.InterfaceConsts.windowSpeed;
						if (windowImage.Y <= Constants.InterfaceConsts.windowMinY)
							windowMode = (byte)Constants.WindowModes.Static;
						DrawContent();
						break;
					// Closes the window
					case (byte)Constants.WindowModes.Disappearing: 
						windowImage.Y += Constants.InterfaceConsts.windowSpeed;
						// Waits until the window is fully below the screen bottom before hiding
						// everything and resetting.
						if (windowImage.Y > Constants.ContentConsts.gameHeight)
						{
							Hide();
							windowMode = (byte)Constants.WindowModes.Closed;
						}
						// Still runs after Hide on the last frame, so positions stay consistent
						// with the reset Y.
						DrawContent();
						break;
					case (byte)Constants.WindowModes.Static:
						
						// Close is only accepted once the window is fully open.
						if (closeButton.OnClick)
						{
							windowMode = (byte)Constants.WindowModes.Disappearing;
							
						}
						DrawContent();
						break;
				
				
				}
			}
		}
		/// <summary>
		/// Content draw process
		/// </summary>
		private static void DrawContent()
		{
			// The close button follows the window vertically every update. Its X was fixed in the
			// constructor.
			closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;
			
			switch (currentState)
			{
				case (byte)Constants.InventoryStates.InventoryList:
				
					ListDrawing();
					break;
				case (byte)Constants.InventoryStates.TheItemInfo:			
					InfoDrawing();
					break;
				
			}
		}
		
		/// <summary>
		/// Shows only the items list
		/// </summary>
		public static void ShowInventoryList()
		{
			currentState = (byte)Constants.InventoryStates.InventoryList;
			theItemInfo.Hide();
			back.Hide();
			// Every item in inventoryBase is shown, including any past the nine that ListDrawing
			// lays out.
			for( int i = 0; i < MainDatabase.Items.inventoryBase.Count; ++i)
			{
				MainDatabase.Items.inventoryBase[i].Show();	
			}

		}
		/// <summary>
		/// Shows info of a chosen item
		/// </summary>
		/// <param name="num">Index of the chosen item</param>
		public static void ShowItemInfo(short num)
		{
			// Positions are set before showing, so the text does not appear for a frame at a stale
			// spot.
			theItemInfo.X = windowImage.X + Constants.InterfaceConsts.logX;
			theItemInfo.Y = windowImage.Y + Constants.InterfaceConsts.logY;
			back.ButtonImage.X = windowImage.X + Constants.InterfaceConsts.backX;
			back.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.backY;

			for( int i = 0; i < MainDatabase.Items.inventoryBase.Count; ++i)
			{
				MainDatabase.Items.inventoryBase[i].Hide();	
			}
			currentState = (byte)Constants.InventoryStates.TheItemInfo;			theItemInfo.Show();
			back.Show();
			theItemInfo.Text = MainDatabase.Items.inventoryBase[num].Info;
		}

		/// <summary>
		/// Starts the inventory window
		/// </summary>
		public static void OpenAnimated()
		{
			windowMode = (byte)Constants.WindowModes.Opening;
			Show();
		}
		/// <summary>
		/// Shows the inventory window and its items and registers its events
		/// </summary>
		private static void Show()
		{
		    // Sets the active flag and freezes the town UI so clicks do not reach buildings under
		    // the window.
		    RegisterEvents();            MainDatabase.InterfaceStatus.windowInventoryActive = true;			TownScene.FreezeSubinterface = true;			closeButton.Show();			windowImage.Show();
			for( int i = 0; i < MainDatabase.Items.inventoryBase.Count; ++i)
			{
				MainDatabase.Items.inventoryBase[i].Show();	
			}
			// Lays items out right away so they do not flash at old positions before the first
			// update.
			ListDrawing();
		}
		/// <summary>
		/// Hides the inventory window and resets its variables
		/// </summary>
		public static void Hide()
		{
            // Resets to the list state and puts the window back at gameHeight, so the next opening
            // slides up from the bottom.
            KillEvents();            MainDatabase.InterfaceStatus.windowInventoryActive = false;			TownScene.FreezeSubinterface = false;			closeButton.Hide();			windowImage.Hide();			for( int i = 0; i < MainDatabase.Items.inventoryBase.Count; ++i)			{
				MainDatabase.Items.inventoryBase[i].Hide();				}			back.Hide();			theItemInfo.Hide();			currentState = (byte)Constants.InventoryStates.InventoryList;			windowImage.Y = Constants.ContentConsts.gameHeight;			windowMode = (byte)Constants.WindowModes.Closed;		
		}
		/// <summary>
		/// Redraws all the items in the list
		/// </summary>
		private static void ListDrawing()
		{
			// xCounter and yCounter are pixel offsets within the grid. i counts placed items and j
			// counts the column.
			short xCounter = 0;
			short yCounter = 0;
			short i = 0;
			short j = 0;

			foreach (InventoryItem theItem in MainDatabase.Items.inventoryBase)
			{
				// Only the first nine items (i from 0 to 8) get positions. The rest keep whatever
				// coordinates they had.
				if (i <= 8)
				{
					
					theItem.ButtonImage.X = windowImage.X + Constants.InterfaceConsts.subjButtonX + xCounter;
					theItem.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.subjButtonY + yCounter;
					// Centers the title under its button. For example, a 64 px button with 40 px
					// text gives X = button X + 32 - 20.
					theItem.Title.X = theItem.ButtonImage.X + theItem.ButtonImage.SpriteTexture.Width / 2 - (int)theItem.Title.Font.MeasureString(theItem.Title.Text).X / 2;
					// Titles sit 73 px below the top of their button.
					theItem.Title.Y = theItem.ButtonImage.Y + 73;
					xCounter += Constants.InterfaceConsts.inventoryIndentX;
					j++;
					i++;
					// max 4 items in a row
					if (j == 4)
					{
						j = 0;
						xCounter = 0;
						// Rows are 100 px apart and columns 90 px. The fifth item lands at (0,
						// 100) from the grid origin, and the ninth at (0, 200).
						yCounter += 100;
					}
				}
			}
		}
		/// <summary>
		/// Redraws the item info position - this is similar to ListDrawing
		/// </summary>
		private static void InfoDrawing()
		{
			// Only re-anchors to the moving window. The text content is set in ShowItemInfo.
			theItemInfo.X = windowImage.X + Constants.InterfaceConsts.logX;
			theItemInfo.Y = windowImage.Y + Constants.InterfaceConsts.logY;
			back.ButtonImage.X = windowImage.X + Constants.InterfaceConsts.backX;
			back.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.backY;	
		
		}

	
	}
}
