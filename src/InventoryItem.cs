/*
 * Makes an inventory entry as a Button with a text title; a click on a real item shows it as
 * active and asks WindowInventory to show the info for its order number. An item titled Empty acts
 * as a placeholder: it gets no order, function number or info, and clicks on it only swap the
 * button images.
 */
using System;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class InventoryItem : Button
    {
        StringSprite title;

        string info;
        short order;

        public StringSprite Title
        {
            get { return title; }
            set { title = value; }
        }
        public string Info
        {
            get { return info; }
            set { info = value; }
        }
        public short Order
        {
            get { return order; }
            set { order = value; }
        }

        public InventoryItem(string title, string info, string loc, string overlayLoc)
            : base(loc, overlayLoc, overlayLoc, 0, 0)
        {
            InitDataMembers(title, info);
            Hide();
        }

        void InitDataMembers(string title, string info)
        {
            if (!title.Equals("Empty"))
            {
                // Pre-increments the shared item count, so with itemsQuantity 2 the new item gets
                // order 3 and the count becomes 3.
                order = ++MainDatabase.Items.itemsQuantity;
                functionNum = (byte)Constants.Buttons.InventoryButton;
                this.info = info;
            }
            this.title = new StringSprite(0, 0, title, Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), Constants.InterfaceConsts.colorInfo_1);
        }

        protected override void ClickHandler()
        {
            if (visible)
            {
                if (buttonImage.OnClick() && !title.Text.Equals("Empty"))
                {
                    buttonImage.AssetName = activeLoc;
                    WindowInventory.ShowItemInfo(order);
                }
                else
                {
                    buttonImage.AssetName = idleLoc;
                }
                // OnClick is only true while MouseOver is, so whenever the mouse is over the item
                // the overlay image is the one left after this call.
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
    }
}
