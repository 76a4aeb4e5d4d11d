/*
 * Draws text through Engine.Draw2D, either in a fixed color or with an alpha read from the base
 * class on each frame. The constructor chooses the mode, which never changes after that, and calls
 * Show so the text appears at once. Show and Hide subscribe and unsubscribe that mode's handler,
 * guarded by visible.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using static OpenSea.Constants;

namespace OpenSea
{
    class StringSprite : TextGraphicObject
    {
        private Color color;
        private byte drawType;

        public Color TextColor
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

        public StringSprite(int x, int y, string text, SpriteFont font, Color color)
            : base(text, new Vector2(x, y))
        {
            InitDataMembers(x, y, text, font, color);
            Show();
        }

        /// <summary>
        /// This overload takes the mode from drawType; the other constructor always uses
        /// RegularColor.
        /// </summary>
        public StringSprite(int x, int y, string text, SpriteFont font, Color color, byte drawType)
            : base(text, new Vector2(x, y))
        {
            InitDataMembers(x, y, text, font, color, drawType);
            Show();
        }

        private void InitDataMembers(int x, int y, string text, SpriteFont font, Color color)
        {
            this.drawType = (byte)StringDraws.RegularColor;
            this.font = font;
            this.color = color;
        }

        private void InitDataMembers(int x, int y, string text, SpriteFont font, Color color, byte drawType)
        {
            this.drawType = drawType;
            this.font = font;
            // In alpha mode the stored color takes the alpha at construction, but DrawWithAlpha
            // uses only its RGB.
            this.color = new Color(color.R, color.G,color.B, this.alphaValue);
        }

        public void Show()
        {
            if (!visible)
            {
                // Any other drawType subscribes nothing yet still marks the sprite
                // visible.
                switch (drawType)
                {
                    case (byte)StringDraws.RegularColor:
                        Engine.Draw2D += Draw;
                        break;
                    case (byte)StringDraws.ColorWithAlpha:
                        Engine.Draw2D += DrawWithAlpha;
                        break;
                }
                visible = true;
            }
        }

        public void Hide()
        {
            if (visible)
            {
                // drawType is set only at construction, so this removes the same handler that Show
                // added.
                switch (drawType)
                {
                    case (byte)StringDraws.RegularColor:
                        Engine.Draw2D -= Draw;
                        break;
                    case (byte)StringDraws.ColorWithAlpha:
                        Engine.Draw2D -= DrawWithAlpha;
                        break;
                }
                visible = false;
            }
        }

        private void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, text, position, color, 0, Vector2.Zero, 1f, SpriteEffects.None, Layers.Layer7);

        }

        private void DrawWithAlpha(SpriteBatch spriteBatch)
        {
            // The alpha is read on every frame, so changing alphaValue fades the text. It is
            // clamped before the byte cast, so 300 draws at 255 and −20 draws at 0.
            spriteBatch.DrawString(font, text, position, new Color(color.R, color.G, color.B, (byte)MathHelper.Clamp(alphaValue, 0, 255)), 0, Vector2.Zero, 1f, SpriteEffects.None, Layers.Layer7);
        }
    }
}
