/*
 * Extends GraphicObject with a text string and a SpriteFont, so a text object keeps its position,
 * visibility and alpha from the base class while holding what to draw and which font to draw it
 * with.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class TextGraphicObject : GraphicObject
    {
        #region Font's fields

        protected SpriteFont font;
        protected string text;
        #endregion

        #region Font Props

        /// <summary>
        /// String, text.
        /// </summary>
        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        /// <summary>
        /// SpriteFont, font.
        /// </summary>
        public SpriteFont Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text">String, text.</param>
        /// <param name="position">Vector2, coords x and y in pixels.</param>
        protected TextGraphicObject(String text, Vector2 position) : base(position)
        {
            // The font is not set here; it stays null until the Font setter or a derived class
            // assigns it.
            this.text = text;
        }
        #endregion
    }
}
