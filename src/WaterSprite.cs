using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;

namespace OpenSea
{
    //class for special wave sprite animation: it can get some random transpatency
    class WaterSprite : ImageGraphicObject
    {
        Effect waterEffect; //effects defined in shaders have special reference
        float speed;

        //draw type can be 0 for game world coordinates and 1 for extra (mouse coordinates)
        byte drawType;

        //constructor
        public WaterSprite(int x, int y, string assetName, byte drawType)
            : base(assetName, new Vector2(x, y))
        {
            speed = 0.0f;
            this.drawType = drawType;

            // Any drawType other than 0 or 1 loads no effect and registers no draw handler.
            switch (this.drawType)
            {
                //effect for bottom cursor (extra coordinates)
                case (byte)Constants.WaterSpriteDraws.ImmediateSorting:
                    waterEffect = Constants.ContentConsts.theContentManager.Load<Effect>("Water");
                    break;
                //effect for wave (world coordinates)
                case (byte)Constants.WaterSpriteDraws.Camera2D:
                    waterEffect = Constants.ContentConsts.theContentManager.Load<Effect>("Water2");
                    break;
            }
        }

        //update bahaviour
        private void Update()
        {
            // speed grows by 0.05 per update, only while the sprite is shown, and it has no upper
            // limit.
            speed += 0.05f;

            //use the updated speed value to set the "speed" parameter in the shader
            waterEffect.Parameters["speed"].SetValue(speed);
        }

        //draw the sprite with the effect
        private void Draw(SpriteBatch spriteBatch)
        {
            // The effect and its first pass must wrap the draw call, or the shader is not applied.
            waterEffect.Begin();
            EffectPass pass = waterEffect.CurrentTechnique.Passes[0];
            pass.Begin();
            spriteBatch.Draw(image, position, Color.White);
            pass.End();
            waterEffect.End();
        }

        //hide sprite
        public void Hide()
        {
            // The visible checks keep handlers from being added twice or removed when they were
            // never added.
            if (visible == true)
            {
                //kill events depends on draw type of the sprite
                switch (drawType)
                {
                    // The handler removed must match the one Show added for the same drawType.
                    case (byte)Constants.WaterSpriteDraws.ImmediateSorting:
                        Engine.Draw2DImmediateSortingExtra -= Draw;
                        break;
                    case (byte)Constants.WaterSpriteDraws.Camera2D:
                        Engine.Draw2DImmediateSortingCamera -= Draw;
                        break;
                }

                Engine.GameUpdated -= Update;
                visible = false;
            }
        }

        //show sprite
        public void Show()
        {
            if (visible == false)
            {
                //register events depends on draw type of the sprite
                switch (drawType)
                {
                    case (byte)Constants.WaterSpriteDraws.ImmediateSorting:
                        Engine.Draw2DImmediateSortingExtra += Draw;
                        break;
                    case (byte)Constants.WaterSpriteDraws.Camera2D:
                        Engine.Draw2DImmediateSortingCamera += Draw;
                        break;
                }

                Engine.GameUpdated += Update;
                visible = true;
            }
        }

    }//WaterSprite
}
