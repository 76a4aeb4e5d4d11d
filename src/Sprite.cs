/*
 * Wraps a texture with position, layer, rotation, origin, scale and a draw type, and draws it by
 * attaching one of its draw methods to the Engine event that the draw type selects. Show and Hide
 * add and remove that handler and flip visible, which keeps the handler from being added twice.
 * The crop limits used by Draw come from the texture size whenever a named asset is loaded, and
 * the mouse tests check the texture's box and then the alpha of the pixel under the cursor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    class Sprite : ImageGraphicObject
    {
        /// <summary>
        /// Crop size used by Draw; set to the texture's size when a named asset is loaded by the
        /// four-argument constructor or through AssetName, and left at zero until then.
        /// </summary>
        protected int widthLimit;
        protected int heightLimit;
        protected float layer;
        byte drawType;
        protected float rotation;
        Vector2 origin;
        float scale;

        string assetName;

        public int WidthLimit
        {
            get { return widthLimit; }
            set { widthLimit = value; }
        }
        public int HeightLimit
        {
            get { return heightLimit; }
            set { heightLimit = value; }
        }
        public string AssetName
        {
            get { return assetName; }
            // Setting a name loads the texture through the shared content manager and resets the
            // crop to the full texture, so any earlier crop limits are discarded.
            set { assetName = value; image = Constants.ContentConsts.theContentManager.Load<Texture2D>(value); widthLimit = image.Width; heightLimit = image.Height; }
        }

        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        public byte DrawType
        {
            get { return drawType; }
            set { drawType = value; }
        }
        public Vector2 Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public Sprite(int x, int y, string assetName, float layer)
            : base(assetName, new Vector2(x, y))
        {
            InitDataMembers(x, y, assetName, layer);
            Show();
        }

        /// <summary>
        /// Unlike the four-argument constructor, this one never sets widthLimit, heightLimit or
        /// assetName, so a Static2D sprite built here has zero crop limits until AssetName is
        /// set.
        /// </summary>
        public Sprite(int x, int y, string assetName, float layer, byte drawType)
            : base(assetName, new Vector2(x, y))
        {
            this.layer = layer;
            rotation = 0f;
            origin = Vector2.Zero;
            this.drawType = drawType;
            scale = 1f;
            Show();
        }
        /// <summary>
        /// Like the five-argument constructor, this leaves the crop limits and assetName unset,
        /// which matters only for the cropped Static2D draw type.
        /// </summary>
        public Sprite(int x, int y, string assetName, float layer, byte drawType, float scale, float rotation)
            : base(assetName, new Vector2(x, y))
        {
            this.layer = layer;
            this.rotation = rotation;
            origin = Vector2.Zero;
            this.drawType = drawType;
            this.scale = scale;
            Show();
        }


        /// <summary>
        /// Builds a sprite with an empty asset name and zero crop limits; callers such as
        /// WorldMapScene give it a texture later through AssetName.
        /// </summary>
        public Sprite(float layer)
            : base("", Vector2.Zero)
        {
            InitDataMembers(layer);
            Show();
        }
        public Sprite(int x, int y, float layer)
            : base("", new Vector2(x, y))
        {
            InitDataMembers(x, y, layer);
            Show();
        }

        void InitDataMembers(int x, int y, string assetName, float layer)
        {
            InitDataMembers(x, y, layer);
            if (!assetName.Equals(""))
            {
                widthLimit = image.Width;
                heightLimit = image.Height;
                this.assetName = assetName;
            }
        }
        void InitDataMembers(int x, int y, float layer)
        {
            this.layer = layer;
            rotation = 0f;
            origin = Vector2.Zero;
            scale = 1f;
            // Static2D is the default cropped draw subscribed to Engine.Draw2D.
            drawType = (byte)Constants.Draws.Static2D;
        }
        void InitDataMembers(float layer)
        {
            InitDataMembers(0, 0, layer);
        }

        /// <summary>
        /// The handler is added only while the sprite is hidden, so repeated Show calls do not draw
        /// it twice per frame. A drawType outside the five cases attaches nothing but still marks
        /// the sprite visible.
        /// </summary>
        public virtual void Show()
        {
            if (!visible)
            {
                switch (drawType)
                {
                    case (byte)Constants.Draws.Static2D: Engine.Draw2D += new Engine.DelegateDraw2D(Draw); break;
                    case (byte)Constants.Draws.ImmediateSorting2D: Engine.Draw2DImmediateSorting += new Engine.DelegateDraw2D(DrawImmediate); break;
                    case (byte)Constants.Draws.StaticScale2D: Engine.Draw2D += new Engine.DelegateDraw2D(DrawWithScale); break;
                    case (byte)Constants.Draws.Camera2D: Engine.DrawCamera2D += new Engine.DelegateDrawCamera2D(DrawCamera2D); break;
                    case (byte)Constants.Draws.CameraAddiviteBlending2D: Engine.DrawCameraAdditiveBlending2D += new Engine.DelegateDrawCameraAdditiveBlending2D(DrawCameraAdditive2D); break;
                }
                visible = true;
            }
        }
        /// <summary>
        /// Removes the handler that matches the current drawType, so DrawType must not change while
        /// the sprite is visible or the handler added by Show stays attached.
        /// </summary>
        public virtual void Hide()
        {
            if (visible)
            {
                switch (drawType)
                {
                    case (byte)Constants.Draws.Static2D: Engine.Draw2D -= new Engine.DelegateDraw2D(Draw); break;
                    case (byte)Constants.Draws.ImmediateSorting2D: Engine.Draw2DImmediateSorting -= new Engine.DelegateDraw2D(DrawImmediate); break;
                    case (byte)Constants.Draws.StaticScale2D: Engine.Draw2D -= new Engine.DelegateDraw2D(DrawWithScale); break;
                    case (byte)Constants.Draws.Camera2D: Engine.DrawCamera2D -= new Engine.DelegateDrawCamera2D(DrawCamera2D); break;
                    case (byte)Constants.Draws.CameraAddiviteBlending2D: Engine.DrawCameraAdditiveBlending2D -= new Engine.DelegateDrawCameraAdditiveBlending2D(DrawCameraAdditive2D); break;
                }
                visible = false;
            }
        }

        /// <summary>
        /// Rotates and scales about the image centre rather than the origin field, so a 64 by 32
        /// image turns around (32, 16). Alpha is clamped to 0-255 before the byte cast.
        /// </summary>
        void DrawCamera2D(SpriteBatch cameraSpriteBatch)
        {
            if (image != null)
            {
                cameraSpriteBatch.Draw(image, position, null, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, new Vector2(image.Width / 2, image.Height / 2), scale, SpriteEffects.None, layer);
            }
        }
        /// <summary>
        /// Draws exactly as DrawCamera2D does; only the Engine event it is attached to differs.
        /// </summary>
        void DrawCameraAdditive2D(SpriteBatch cameraSpriteBatch)
        {
            if (image != null)
            {
                cameraSpriteBatch.Draw(image, position, null, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, new Vector2(image.Width / 2, image.Height / 2), scale, SpriteEffects.None, layer);
            }
        }
        /// <summary>
        /// Uses origin and rotation but not scale, because the destination rectangle fixes the
        /// drawn size.
        /// </summary>
        protected void Draw(SpriteBatch spriteBatch)
        {
            if (image != null)
            {
                // Destination and source are both cropped to widthLimit by heightLimit; for example a
                // 200 wide image with widthLimit 80 is drawn 80 wide using the left 80 source columns.
                spriteBatch.Draw(image, new Rectangle(
                    (int)position.X, (int)position.Y, widthLimit, heightLimit), new Rectangle(0, 0, widthLimit, heightLimit), new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, origin, SpriteEffects.None, layer);
            }
        }

        protected void DrawWithScale(SpriteBatch spriteBatch)
        {
            if (image != null)
            {
                spriteBatch.Draw(image, position, null, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, origin, scale, SpriteEffects.None, layer);
            }
        }

        /// <summary>
        /// Draws at position with no rotation, scale, origin or layer depth, and without clamping
        /// alpha.
        /// </summary>
        protected void DrawImmediate(SpriteBatch spriteBatch)
        {
            if (image != null)
            {
                spriteBatch.Draw(image, position, new Color(255, 255, 255, alphaValue));
            }
        }

        /// <summary>
        /// Reports true on every update while the left button is held over the sprite, not only on
        /// the press, so callers see a click on each frame it is held.
        /// </summary>
        public bool OnClick()
        {
            if (Mouse.GetState().LeftButton == ButtonState.Pressed && MouseOver())
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// First checks the texture's bounding box, then the pixel alpha, so clicks on transparent
        /// parts of the image miss. A sprite with no texture yet is never under the mouse.
        /// </summary>
        public bool MouseOver()
        {
            if (visible && image != null)
            {
                // The box uses the full texture size at the unscaled position, not the crop limits
                // or scale, and includes the edges at X and at X plus the width.
                if (Mouse.GetState().X <= X + image.Width && Mouse.GetState().X >= X && Mouse.GetState().Y >= Y && Mouse.GetState().Y <= Y + image.Height)
                {
                    if (HitAlpha(X, Y, image, Mouse.GetState().X, Mouse.GetState().Y))
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Copies the whole texture into an array and indexes the pixel as column plus row times
        /// width; with a 10 wide texture and the mouse 3 right of and 2 below (tx, ty), the index
        /// is 23. It counts as a hit when the top byte of that pixel, read as alpha, is above 20.
        /// The length check returns false for a row past the bottom.
        /// </summary>
        public bool HitAlpha(float tx, float ty, Texture2D tex, int x, int y)
        {
            uint[] colArray = new uint[tex.Width * tex.Height];
            tex.GetData<uint>(colArray);
            return x - (int)tx + (y - (int)ty) * tex.Width < tex.Width * tex.Height && ((colArray[x - (int)tx + (y - (int)ty) * tex.Width] & 0xFF000000) >> 24 > 20);
        }

    }
}
