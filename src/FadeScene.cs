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
	/// Class used to fade scene in and out
	/// </summary>
	static class FadeScene
	{
		/// <summary>
		/// One shared overlay for every scene switch, drawn at Layer8 with immediate sorting.
		/// </summary>
		private static Sprite blackScreen;

		// Is a scene faded?
		private static bool faded;
		/// <summary>
		/// True only from the moment the screen is fully black until the fade-out reaches 0. Scene
		/// swaps can key off this window.
		/// </summary>
		public static bool Faded
		{
			get { return faded; }
			set { faded = value; }
		}

		/// <summary>
		/// This class hides blackscreen sprite at once.
		/// </summary>
		static FadeScene()
		{
			//A black screen sprite - used for scene switches		
			blackScreen = new Sprite(0, 0, Constants.BlackScreen.blackTexture, Constants.Layers.Layer8, (byte)Constants.Draws.ImmediateSorting2D);			
			// Hidden until a fade starts.
			blackScreen.Hide();	
		}
		// Fades the blackscreen in
		public static void Fade()
		{		
			// Freezes town building interaction while the fade runs.
			TownScene.FreezeSubinterface = true;		
			// Starts from transparent. Fading to black then chains into fading back out on its
			// own.
			blackScreen.AlphaValue = Constants.BlackScreen.minOpacity;				blackScreen.Show();			Engine.GameUpdated += new Engine.DelegateGameUpdated(FadeInUpdate);		
		}				// Fades the blackscreen out
		/// <summary>
		/// Starts fully black and only fades out, for entering a scene that is already dark.
		/// </summary>
		public static void FadeFromBlack()
		{					blackScreen.AlphaValue = Constants.BlackScreen.maxOpacity;				blackScreen.Show();						Engine.GameUpdated += new Engine.DelegateGameUpdated(FadeOutUpdate);	
		}
		// Checks and sets black screen status to fade in
		private static void FadeInUpdate()
		{		
			
			// Adds 5 per update, so 51 updates go from 0 to 255.
			if (blackScreen.AlphaValue < Constants.BlackScreen.maxOpacity)		
			{				
				blackScreen.AlphaValue += Constants.BlackScreen.deltaOpacity;				
			}		
		
			else	
			{				
				// A new delegate to the same static method compares equal, so this removes the
				// handler added earlier.
				Engine.GameUpdated -= new Engine.DelegateGameUpdated(FadeInUpdate);
				Engine.GameUpdated += new Engine.DelegateGameUpdated(FadeOutUpdate);
				faded = true;
			}	
		}		
		// Checks and sets black screen status to fade out
		private static void FadeOutUpdate()
		{	
			// The extra != 0 check avoids stepping below zero on the frame where the value already
			// reached 0.
			if (blackScreen.AlphaValue <= Constants.BlackScreen.maxOpacity && blackScreen.AlphaValue != Constants.BlackScreen.minOpacity)			
				blackScreen.AlphaValue -= Constants.BlackScreen.deltaOpacity;			
			if (blackScreen.AlphaValue == Constants.BlackScreen.minOpacity)		
			{
				blackScreen.AlphaValue = Constants.BlackScreen.minOpacity;
				Engine.GameUpdated -= new Engine.DelegateGameUpdated(FadeOutUpdate);
				faded = false;
			}
		}
	}
}
