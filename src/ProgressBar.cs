
/*
 * Draws a horizontal bar from three Layer7 sprites: a left cap, a middle strip whose drawn width
 * is capped by WidthLimit, and a right cap at the strip's end. Each change moves the right cap by
 * the same amount as the width limit, so the caps stay joined. One step is 2 units.
 */
namespace OpenSea
{
    class ProgressBar
    {

        public ProgressBar(string leftSideLoc, string rightSideLoc, string middleLoc, int x, int y)
        {
            leftSide = new Sprite(x, y, leftSideLoc, Constants.Layers.Layer7);
            // The middle and right pieces start at full texture widths. The bar is laid out as if
            // the whole middle texture were shown until a method sets the limit.
            middle = new Sprite(x + leftSide.SpriteTexture.Width, y, middleLoc, Constants.Layers.Layer7);
            rightSide = new Sprite(x + leftSide.SpriteTexture.Width + middle.SpriteTexture.Width,y , rightSideLoc, Constants.Layers.Layer7);
        }

        public void Decrease()
        {
            middle.WidthLimit -= 2;
            rightSide.X -= 2;
        }
        public void Decrease(int num)
        {
            // Example: Decrease(5) lowers the limit by 10 and moves the right cap 10 to the left.
            middle.WidthLimit -= 2 * num;
            rightSide.X -= 2 * num;
        }
        
        public void Increase()
        {
            middle.WidthLimit += 2;
            rightSide.X += 2;
        }
        public void Increase(int num)
        {
            middle.WidthLimit += 2 * num;
            rightSide.X += 2 * num;
        }

        public void SetToZero()
        {
            middle.WidthLimit = 0;
            rightSide.X = leftSide.X +leftSide.SpriteTexture.Width;
        }

        /// <summary>
        /// The maximum width is fixed at 200, which is 100 steps of Increase from SetToZero.
        /// </summary>
        public void SetToMax()
        {
            middle.WidthLimit = 200;
            rightSide.X = leftSide.X + leftSide.SpriteTexture.Width;
            rightSide.X += 200;
        }

        public void Hide()
        {
            leftSide.Hide();
            middle.Hide();
            rightSide.Hide();
        }

        public void Show()
        {
            leftSide.Show();
            middle.Show();
            rightSide.Show();
        }

        private Sprite leftSide;
        private Sprite middle;
        private Sprite rightSide;
    }
}
