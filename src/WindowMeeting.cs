/*
 * Encounter dialog shown when the ship meets another at sea. Show picks a random nation and checks
 * MainDatabase.Relations for it. Peace offers sailing on or asking for news. War, which is always
 * the case for pirates, rolls an enemy ship type and a wind direction, offers an attack, and
 * records the nationality for WindowBooty. ShowNews replaces the greeting with a news line. All
 * widgets are static, created hidden in the static constructor, and afterwards only shown, hidden
 * or given new text.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
	class WindowMeeting
	{
		private static Sprite windowImage;

		private static Sprite flag;

		private static StringSprite part1;

		private static StringSprite part2;

		private static StringSprite country;

		private static StringSprite newsText;

		private static StringSprite shipType;

		private static Button keepSailingButton;

		private static Button continueSailingAfterNewsButton;

		private static Button askForNewsButton;

		private static Button attackButton;

		public static void Hide()
		{
			windowImage.Hide();
			flag.Hide();
			country.Hide();
			part1.Hide();
			part2.Hide();
			shipType.Hide();
			attackButton.Hide();
			keepSailingButton.Hide();
			askForNewsButton.Hide();
			continueSailingAfterNewsButton.Hide();
			newsText.Hide();
		}

		public static void Show()
		{
			// Cases 1 to 5 each set the flag texture and the country label. Any other value keeps
			// both from the previous call, and the branch below follows whatever the label then
			// reads.
			int rand = CollectionOfMethods.RandomNumber(1, 6);
			switch (rand)
			{
				case 1:
					flag.AssetName = "Textures/franceMeeting";
					country.Text = "France.";
					break;
				case 2:
					flag.AssetName = "Textures/spainMeeting";
					country.Text = "Spain.";
					break;
				case 3:
					flag.AssetName = "Textures/hollandMeeting";
					country.Text = "Holland.";
					break;
				case 4:
					flag.AssetName = "Textures/englandMeeting";
					country.Text = "England.";
					break;
				case 5:
					flag.AssetName = "Textures/piratesMeeting";
					country.Text = "Pirates.";
					break;
			}
			// The relation check keys on the country label text, so these strings must match the
			// ones set in the switch exactly, period included.
			if (country.Text == "France.")
			{
				// Any relation string other than exactly "Peace" counts as war.
				if (MainDatabase.Relations.France.Equals("Peace"))
				{
					PeaceMode();
				}
				else
				{
					WarMode();
					WindowBooty.Nationality = "French";
				}
			}
			else if (country.Text == "Spain.")
			{
				if (MainDatabase.Relations.Spain.Equals("Peace"))
				{
					PeaceMode();
				}
				else
				{
					WarMode();
					WindowBooty.Nationality = "Spanish";
				}
			}
			else if (country.Text == "Holland.")
			{
				if (MainDatabase.Relations.Holland.Equals("Peace"))
				{
					PeaceMode();
				}
				else
				{
					WarMode();
					WindowBooty.Nationality = "Dutch";
				}
			}
			else if (country.Text == "England.")
			{
				if (MainDatabase.Relations.England.Equals("Peace"))
				{
					PeaceMode();
				}
				else
				{
					WarMode();
					WindowBooty.Nationality = "English";
				}
			}
			else if (country.Text == "Pirates.")
			{
				// Pirates skip the relations lookup and are always hostile.
				WarMode();
				WindowBooty.Nationality = "Pirate";
			}
		}

		/// <summary>
		/// Peace shows only the greeting line with no ship type, and offers sailing on or asking
		/// for news.
		/// </summary>
		private static void PeaceMode()
		{
			part1.Show();
			country.Show();
			windowImage.Show();
			flag.Show();
			attackButton.Hide();
			keepSailingButton.Show();
			askForNewsButton.Show();
		}

		private static void WarMode()
		{
			// Picks one of four enemy ship types; that type's name, followed by a period, fills
			// the second line.
			int rand = CollectionOfMethods.RandomNumber(0, 4);
			switch (rand)
			{
				case 0:
					MainDatabase.EnemyShip.ChangeEnemyShipToBarque();
					break;
				case 1:
					MainDatabase.EnemyShip.ChangeEnemyShipToCaravel();
					break;
				case 2:
					MainDatabase.EnemyShip.ChangeEnemyShipToFleut();
					break;
				case 3:
					MainDatabase.EnemyShip.ChangeEnemyShipToGalleon();
					break;
			}
			shipType.Text = MainDatabase.EnemyShip.shipType + ".";
			// Sets a new wind direction in radians by scaling the random fraction by 2π, so 0.25
			// gives π/2.
			MainDatabase.Nature.windDirection = (float)CollectionOfMethods.RandomRationalNumber() * MathHelper.Pi * 2f;
			// Sailing away is offered only when the player's cannon power is strictly higher; at
			// 20 against 20 the keep-sailing button is hidden and attack is the only choice shown.
			if (MainDatabase.PlayerShip.cannonsPower > MainDatabase.EnemyShip.cannonsPower)
			{
				keepSailingButton.Show();
			}
			else
			{
				keepSailingButton.Hide();
			}
			part1.Show();
			part2.Show();
			shipType.Show();
			country.Show();
			windowImage.Show();
			flag.Show();
			attackButton.Show();
			// The attack and news buttons share the spot 550,500, so each mode hides the one it
			// does not use.
			askForNewsButton.Hide();
		}

		public static void ShowNews()
		{
			shipType.Hide();
			part1.Hide();
			country.Hide();
			keepSailingButton.Hide();
			askForNewsButton.Hide();
			// An empty list gives a fixed fallback line; otherwise the index comes from
			// RandomNumber(0, Count) and is used directly into newsList.
			if (MainDatabase.News.newsList.Count > 0)
			{
				int rand = CollectionOfMethods.RandomNumber(0, MainDatabase.News.newsList.Count);
				newsText.Text = MainDatabase.News.newsList[rand].NewsText;
			}
			else
			{
				newsText.Text = "Nothing interesting happened";
			}
			newsText.Show();
			continueSailingAfterNewsButton.Show();
		}

		// Constructors
		static WindowMeeting()
		{
			// Runs on first use of the class and loads the font and textures through
			// ContentConsts.theContentManager, so LoadContent must have set it first. Every widget
			// starts hidden, and the country, ship type and news labels hold a placeholder until
			// Show or ShowNews fills them.
			flag = new Sprite(300, 310, "Textures/franceMeeting", Constants.Layers.Layer5);
			flag.Hide();
			windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowMinY, "Sprites/interface/windowsBg/meeting", Constants.Layers.Layer2);
			windowImage.Hide();
			keepSailingButton = new Button("Sprites/interface/buttons/window/keepSailing", "Sprites/interface/buttons/window/keepSailing", 420, 500, (byte)Constants.Buttons.KeepSailing);
			keepSailingButton.Hide();
			// This button reuses the KeepSailing id, so it is handled the same as the keep-sailing
			// button.
			continueSailingAfterNewsButton = new Button("Sprites/interface/buttons/window/continueSailing", "Sprites/interface/buttons/window/continueSailing", 530, 500, (byte)Constants.Buttons.KeepSailing);
			continueSailingAfterNewsButton.Hide();
			askForNewsButton = new Button("Sprites/interface/buttons/window/news", "Sprites/interface/buttons/window/news", 550, 500, (byte)Constants.Buttons.AskForNews);
			askForNewsButton.Hide();
			attackButton = new Button("Sprites/interface/buttons/window/attack", "Sprites/interface/buttons/window/attack", 550, 500, (byte)Constants.Buttons.StartBattle);
			attackButton.Hide();
			part1 = new StringSprite(420, 320, "Captain, I see a ship which\r\nbelongs to ", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			part1.Hide();
			part2 = new StringSprite(420, 370, "It is a ", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			part2.Hide();
			country = new StringSprite(505, 339, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			country.Hide();
			newsText = new StringSprite(420, 320, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			newsText.Hide();
			shipType = new StringSprite(465, 370, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
			shipType.Hide();
		}
	}
}
