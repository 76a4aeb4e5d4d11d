/*
 * Draws a text string in a texture font and can fade it out. The visible flag also records whether
 * Draw is hooked into Engine.Draw2D, so RegisterEvents and KillEvents never add or remove that
 * handler twice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    internal class TexturedStringSprite : TextGraphicObject
    {
        
        public TexturedStringSprite(int x, int y, string text) : base(text, new Vector2(x, y))
        {
            InitDataMembers();
            RegisterEvents();
        }

        private void InitDataMembers()
        {
            font = Constants.ContentConsts.theContentManager.Load<SpriteFont>("Font textures/Texture");
        }

        public void RegisterEvents()
        {
            if (!visible)
            {
                Engine.Draw2D += new Engine.DelegateDraw2D(Draw);
                visible = true;
            }
        }

        public void KillEvents()
        {
            if (visible)
            {
                Engine.Draw2D -= new Engine.DelegateDraw2D(Draw);
                visible = false;
            }
        }

        private void Draw(SpriteBatch spriteBatch)
        {
            // Clamping before the byte cast keeps an out-of-range alpha from wrapping around.
            spriteBatch.DrawString(font, text, position, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)));
        }

        /// <summary>
        /// Lowers alpha by 1 per update; at 0 it unhooks Draw, restores alpha to 255 for a later
        /// RegisterEvents, and unhooks itself. Starting from 255, this takes 256 updates.
        /// </summary>
        private void Engine_GameUpdated()
        {
            if (this.alphaValue > 0)
            {
                this.alphaValue -= 1;
            }
            else
            {
                this.KillEvents();
                this.alphaValue = 255;

                Engine.GameUpdated -= new Engine.DelegateGameUpdated(this.Engine_GameUpdated);
            }
        }

        public void SetToDisappearing()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(this.Engine_GameUpdated);
        }        
    }
}
