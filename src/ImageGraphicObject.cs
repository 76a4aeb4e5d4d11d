/*
 * Graphic object whose constructor loads its texture through the shared content manager; an empty
 * asset name skips loading and leaves it null.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
	internal class ImageGraphicObject : GraphicObject
	{
		protected Texture2D image;

		public Texture2D SpriteTexture
		{
			get { return image; }
			set { image = value; }
		}

		// Constructors
		protected ImageGraphicObject(string assetName, Vector2 position)
			: base(position)
		{
			if (!assetName.Equals(""))
			{
				image = Constants.ContentConsts.theContentManager.Load<Texture2D>(assetName);
			}
		}
	}
}
