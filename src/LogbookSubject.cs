/*
 * Represents a logbook entry as a button with a text title, and clicking it asks WindowLogbook to
 * display the entry by its order number. Each new entry takes the next value of
 * MainDatabase.Logbook.logQuantity as its order and starts hidden. Its click handling replaces
 * Button's own: it skips the shared and per-button press flags and the function-number switch.
 */
using System.Linq;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class LogbookSubject : Button
    {
        public StringSprite Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }            
        }
        public string Log
        {
            get
            {
                return log;
            }
            set
            {
                log = value;
            }
        }
        public short Order
        {
            get
            {
                return order;
            }
            set
            {
                order = value;
            }
        }

        /// <summary>
        /// The active and hover images are the same asset, so a pressed entry and a hovered entry
        /// look alike.
        /// </summary>
        public LogbookSubject(string title, string log) : base("Sprites/interface/buttons/window/logSubject", "Sprites/interface/buttons/window/logSubjectOverlay", "Sprites/interface/buttons/window/logSubjectOverlay", 0, 0)
        {
            InitDataMembers(title, log);
            // The base constructor left the entry visible and subscribed. Hide unsubscribes it and
            // hides the title, which is why InitDataMembers must run first to create the title.
            Hide();
        }

        private void InitDataMembers(string title, string log)
        {
            this.log = log;            
            // Pre-increment: with logQuantity at 0, the first entry gets order 1 and the counter
            // becomes 1.
            this.order = ++MainDatabase.Logbook.logQuantity;
            this.functionNum = (byte)Constants.Buttons.LogbookSubject;
            this.title = new StringSprite(0, 0, title, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);                       
        }

        /// <summary>
        /// ShowLog runs on every update in which the sprite reports a click, not once per press.
        /// The hover check comes last, so it sets the final image while the cursor is over the
        /// entry.
        /// </summary>
        protected override void ClickHandler()
        {
            if (visible)
            {
                if (buttonImage.OnClick())
                {                                                 
                    buttonImage.AssetName = activeLoc;
                    WindowLogbook.ShowLog(this.Order);                                               
                }
                else
                {        
                    buttonImage.AssetName = idleLoc;
                }
                if (buttonImage.MouseOver())
                {
                    buttonImage.AssetName = overlayLoc;
                }
            }
        }
        public override void Hide()
        {           
            base.Hide();    
            title.Hide();
        }
        public override void Show()
        {
            base.Show();
            title.Show();
        }

        private StringSprite title;
        private string log;

        private short order;
    }
}
