using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    /// <summary>
    /// Base for drawable objects: a float position, a visibility flag and alpha. Visible is
    /// read-only here, so only subclasses change it.
    /// </summary>
    class GraphicObject
    {
        #region Position Fields

        protected Vector2 position;
        #endregion

        #region General props

        protected bool visible;

        protected byte alphaValue;
        #endregion

        #region Position props

        /// <summary>
        /// Int, X COORD in pixels.
        /// </summary>
        public int X
        {
            get
            {
                // Truncates toward zero: 12.9 gives 12 and -0.5 gives 0. Use Xfloat to keep
                // fractions.
                return (int)position.X;
            }
            set
            {
                position.X = value;
            }
        }

        /// <summary>
        /// Float, X COORD in pixels.
        /// </summary>
        public float Xfloat
        {
            get
            {
                return position.X;
            }
            set
            {
                position.X = value;
            }
        }
        
        /// <summary>
        /// Int, Y COORD in pixels.
        /// </summary>
        public int Y
        {
            get
            {
                // Same truncation as X; setting an int drops any fraction the float held.
                return (int)position.Y;
            }
            set
            {
                position.Y = value;
            }
        }

        /// <summary>
        /// Float, Y COORD in pixels.
        /// </summary>
        public float Yfloat
        {
            get
            {
                return position.Y;
            }
            set
            {
                position.Y = value;
            }
        }
        #endregion

        #region General


        /// <summary>
        /// Bolean, true if image is ativate.
        /// </summary>
        public bool Visible
        {
            get
            {
                return visible;
            }
        }
       
        /// <summary>
        /// Byte, alpha value (0-255).
        /// </summary>
        public byte AlphaValue
        {
            get
            {
                return alphaValue;
            }
            set
            {
                alphaValue = value;
            }
        }

        /// <summary>
        /// Vector2, X and Y coords.
        /// </summary>
        public Vector2 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="position">Vector2, coords X and Y in pixels.</param>
        protected GraphicObject(Vector2 position)
        {
            this.position = position;

            // New objects start hidden and fully opaque; they must be shown on purpose.
            this.visible = false;
            this.alphaValue = 255;
        }
        #endregion
    }
}
