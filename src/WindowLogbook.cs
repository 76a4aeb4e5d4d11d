/*
 * Shows the logbook as a sliding window with two views: a paged list of subject entries from
 * MainDatabase.Logbook.noteBase, and the text of one chosen entry with a back button. OpenAnimated
 * sets the Opening mode, and Show subscribes UpdateContent to Engine.GameUpdated. Each update then
 * slides the window, watches the close button, and has DrawContent place the current view against
 * the window's Y. While open it marks windowLogbookActive and freezes the town entries; Hide
 * undoes both and resets the view and the page.
 */
using System;

using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    static class WindowLogbook
    {
        #region Fields
        //Interface:
        static Sprite windowImage;
        static Button closeButton;

        //0-show, 1-active, 2-hlude, 3-hidden
        static byte windowMode, currentState;

        static StringSprite theLog;
        static Button back;

        static Button backward, forward;

        /// <summary>
        /// The visible page of noteBase, both ends inclusive, and public so other code can move it.
        /// Starting at 0 and 3 shows four entries, and Hide goes back to this page.
        /// </summary>
        public static int indexStart, indexFinish;

        #endregion
        #region Constructor
        /// <summary>
        /// Builds every part hidden, with the window in Closed mode. The arrows get a Y that
        /// ListDrawing replaces with windowImage.Y + 100; the back button and log text start at
        /// their offsets from the window.
        /// </summary>
        static WindowLogbook()
        {
            windowMode = (byte)Constants.WindowModes.Closed;

            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowY, "Sprites/interface/windowsBg/logbook", Constants.Layers.Layer5);
            windowImage.Hide();

            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, (byte)Constants.Buttons.CloseButton);
            closeButton.Hide();

            back = new Button("Sprites/interface/buttons/window/backToLogbook", "Sprites/interface/buttons/window/backToLogbook", windowImage.X + Constants.InterfaceConsts.backX, windowImage.Y + Constants.InterfaceConsts.backY, (byte)Constants.Buttons.BackToLogbook);
            back.Hide();

            theLog = new StringSprite(windowImage.X + Constants.InterfaceConsts.logX, windowImage.Y + Constants.InterfaceConsts.logY, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            theLog.Hide();

            currentState = (byte)Constants.LogbookStates.SubjectsList;

            backward = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backwardOverlay", windowImage.X + 50, 999, (byte)Constants.Buttons.LogbookBackward);
            backward.Hide();

            forward = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forwardOverlay", windowImage.X + 90, 999, (byte)Constants.Buttons.LogbookForward);
            forward.Hide();

            indexStart = 0;
            indexFinish = 3;
        }
        #endregion
        #region Event handling

        public static void RegisterEvents()
        {
            Engine.GameUpdated += UpdateContent;
        }

        public static void KillEvents()
        {
            Engine.GameUpdated -= UpdateContent;
        }

        /// <summary>
        /// Mode machine run on each update while subscribed; Closed does nothing. Opening moves the
        /// window up by windowSpeed until Y reaches windowMinY, Static waits for the close button,
        /// and Disappearing moves it down until it passes gameHeight and then calls Hide. Each of
        /// the other modes redraws, so the attached parts follow the sliding window.
        /// </summary>
        static void UpdateContent()
        {
            if (windowMode != (byte)Constants.WindowModes.Closed)
            {
                switch (windowMode)
                {
                    case (byte)Constants.WindowModes.Opening:
                        //Inicial animation:
                        windowImage.Y -= Constants.InterfaceConsts.windowSpeed;

                        if (windowImage.Y <= Constants.InterfaceConsts.windowMinY)
                        {
                            windowMode = (byte)Constants.WindowModes.Static;
                        }

                        DrawContent();

                        break;

                    case (byte)Constants.WindowModes.Static:
                        //Buttons:
                        if (closeButton.OnClick)
                        {
                            windowMode = (byte)Constants.WindowModes.Disappearing;
                        }

                        DrawContent();

                        break;

                    case (byte)Constants.WindowModes.Disappearing:
                        //Close action
                        windowImage.Y += Constants.InterfaceConsts.windowSpeed;

                        if (windowImage.Y > Constants.ContentConsts.gameHeight)
                        {
                            // Hide already unsubscribes and sets Closed; DrawContent below still
                            // runs once on this update.
                            Hide();
                            windowMode = (byte)Constants.WindowModes.Closed;
                        }

                        DrawContent();

                        break;
                }
            }
        }
        #endregion
        #region Drawing

        /// <summary>
        /// Keeps the close button with the window, then lays out whichever view currentState
        /// selects.
        /// </summary>
        static void DrawContent()
        {
            closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;

            switch (currentState)
            {
                case (byte)Constants.LogbookStates.SubjectsList:
                    ListDrawing();
                    break;
                case (byte)Constants.LogbookStates.TheLog:
                    LogDrawing();
                    break;
            }
        }
        #endregion
        #region Sub Interfaces access

        /// <summary>
        /// Returns from a log to the list. ShowHideSubjects shows entries from 0, and the next
        /// DrawContent's ListDrawing hides the ones before indexStart again.
        /// </summary>
        public static void ShowSubjectsList()
        {
            theLog.Hide();
            back.Hide();

            ShowHideSubjects(true);

            currentState = (byte)Constants.LogbookStates.SubjectsList;
        }

        /// <summary>
        /// Switches to the log view for entry num, which must be a valid noteBase index. The arrows
        /// and entries 0 to indexFinish are hidden; entries past indexFinish were already hidden by
        /// ListDrawing.
        /// </summary>
        public static void ShowLog(Int16 num)
        {
            LogDrawing();
            backward.Hide();
            forward.Hide();

            back.Show();

            theLog.Text = MainDatabase.Logbook.noteBase[num].Log;

            ShowHideSubjects(false);

            currentState = (byte)Constants.LogbookStates.TheLog;

            theLog.Show();
        }

        #endregion
        #region Show/Hide
        /// <summary>
        /// The mode is set before Show, so the next update starts the opening slide.
        /// </summary>
        public static void OpenAnimated()
        {
            windowMode = (byte)Constants.WindowModes.Opening;

            Show();
        }

        /// <summary>
        /// Subscribes the update handler, flags the logbook active, freezes the town entries, and
        /// shows the frame and the current page at once.
        /// </summary>
        static void Show()
        {
            RegisterEvents();

            MainDatabase.InterfaceStatus.windowLogbookActive = true;
            TownScene.FreezeSubinterface = true;

            closeButton.Show();
            windowImage.Show();

            ShowHideSubjects(true);
            ListDrawing();
        }

        /// <summary>
        /// Closes everything and resets to the first page of the list, hiding every noteBase entry,
        /// not just the page. The window is parked at gameHeight, so the next opening slides up
        /// from the bottom edge.
        /// </summary>
        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowLogbookActive = false;
            TownScene.FreezeSubinterface = false;

            closeButton.Hide();
            windowImage.Hide();

            currentState = (byte)Constants.LogbookStates.SubjectsList;

            indexStart = 0;
            indexFinish = 3;

            foreach (LogbookSubject log in MainDatabase.Logbook.noteBase)
            {
                log.Hide();
            }

            back.Hide();

            backward.Hide();
            forward.Hide();

            theLog.Hide();

            windowImage.Y = Constants.ContentConsts.gameHeight;
            windowMode = (byte)Constants.WindowModes.Closed;
        }
        #endregion

        #region Logbook Functions
        /// <summary>
        /// Places the log text and the back button at fixed offsets from the window's corner.
        /// </summary>
        static void LogDrawing()
        {
            theLog.X = windowImage.X + Constants.InterfaceConsts.logX;
            theLog.Y = windowImage.Y + Constants.InterfaceConsts.logY;

            back.ButtonImage.X = windowImage.X + Constants.InterfaceConsts.backX;
            back.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.backY;
        }

        /// <summary>
        /// Lays out the page from indexStart to indexFinish and needs at least indexFinish + 1
        /// entries. Each page entry sits one logbookIndentY below the one before it, and entries
        /// before and after the page are hidden. Example: indexStart 4, indexFinish 7 and 10
        /// entries show entries 4 to 7 at 0 to 3 indents, hide 0 to 3 and 8 to 9, and show both
        /// arrows.
        /// </summary>
        static void ListDrawing()
        {
            backward.ButtonImage.Y = windowImage.Y + 100;
            forward.ButtonImage.Y = windowImage.Y + 100;

            int offset = 0;
            int i = indexStart;

            // The forward arrow hides only when the page ends at the last index; the backward
            // arrow hides only when the page starts at 0.
            if (indexFinish == MainDatabase.Logbook.noteBase.Count - 1)
            {
                forward.Hide();
            }
            else
            {
                forward.Show();
            }

            if (indexStart == 0)
            {
                backward.Hide();
            }
            else
            {
                backward.Show();
            }

            // The first test always holds, since i starts at indexStart; the loop ends after
            // indexFinish.
            while (i >= indexStart && i <= indexFinish)
            {
                MainDatabase.Logbook.noteBase[i].Show();

                MainDatabase.Logbook.noteBase[i].ButtonImage.X = windowImage.X + Constants.InterfaceConsts.subjButtonX;
                MainDatabase.Logbook.noteBase[i].ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.subjButtonY + offset;

                MainDatabase.Logbook.noteBase[i].Title.X = windowImage.X + Constants.InterfaceConsts.subjTitleX;
                MainDatabase.Logbook.noteBase[i].Title.Y = windowImage.Y + Constants.InterfaceConsts.subjTitleY + offset;

                offset += Constants.InterfaceConsts.logbookIndentY;
                i++;
            }

            // i is indexFinish + 1 here, so this hides the rest of the list.
            while (i > indexFinish && i < MainDatabase.Logbook.noteBase.Count)
            {
                MainDatabase.Logbook.noteBase[i].Hide();
                i++;
            }

            for (int k = 0; k < indexStart; k++)
            {
                MainDatabase.Logbook.noteBase[k].Hide();
            }
        }

        /// <summary>
        /// Shows or hides entries 0 to indexFinish, starting from the first entry rather than
        /// indexStart; ListDrawing hides the entries before the page again.
        /// </summary>
        static void ShowHideSubjects(bool state)
        {
            int i = 0;

            if (state)
            {
                while (i <= indexFinish) { MainDatabase.Logbook.noteBase[i].Show(); i++; }
            }
            else
            {
                while (i <= indexFinish) { MainDatabase.Logbook.noteBase[i].Hide(); i++; }
            }
        }
        #endregion
    }
}
