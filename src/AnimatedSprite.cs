/*
 * Plays a numbered frame sequence as a sprite: while visible, Animate runs on each
 * Engine.GameUpdated tick and, whenever the accumulated time passes the interval, loads the next
 * frame texture and sizes the crop limits to it. Show and Hide add and remove that subscription
 * alongside Sprite's draw handler.
 */
using Microsoft.Xna.Framework;

namespace OpenSea
{
    class AnimatedSprite : Sprite
    {
        string animationFolderName;
        public string AnimationFolderName
        {
            get { return animationFolderName; }
            set { animationFolderName = value; }
        }


        byte currentFrameNumber;
        float timer;
        float interval;

        int maxNum;

        /// <summary>
        /// Sprite's constructor already calls Show, which dispatches to this override, so this
        /// second Show finds the sprite visible and does not add Animate again.
        /// </summary>
        public AnimatedSprite(float layer, int maxNum)
            : base(0, 0 , layer)
        {
            InitDataMembers(maxNum);
            Show();
        }


        void InitDataMembers(int maxNum)
        {
            this.maxNum = maxNum;
            currentFrameNumber = 0;
            timer = 0;
            interval = 1000f / 12f;
        }

        void Animate()
        {
            timer += Constants.ContentConsts.gameTimeMilleseconds;
            if (timer > interval)
            {
                // Frames 0 to maxNum load in turn and the tick after the last one only resets the
                // counter, so with maxNum 3 the order is 0, 1, 2, 3, a held tick, then 0.
                if (currentFrameNumber <= maxNum)
                {
                    image = Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.Texture2D>(animationFolderName + currentFrameNumber);
                    widthLimit = image.Width;
                    heightLimit = image.Height;
                    currentFrameNumber++;
                }
                else
                {
                    currentFrameNumber = 0;
                }
                timer = 0;
            }
        }

        public override void Show()
        {
            if (!visible)
            {
                Engine.GameUpdated += new Engine.DelegateGameUpdated(Animate);
            }
            base.Show();
        }
        public override void Hide()
        {
            if (visible)
            {
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(Animate);
            }
            base.Hide();
        }
    }
}
