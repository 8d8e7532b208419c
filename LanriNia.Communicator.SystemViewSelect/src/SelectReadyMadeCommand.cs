/*
 * Handles presses on ready-made selection buttons by toggling the pressed ready-made display's
 * path in the collection of selected displays. ExecuteReadyMadeCommand receives the collection,
 * index and selected displays from the ReadyMadePreviewCommand base and makes the path absolute
 * against the current display document. It asks for confirmation before deselecting a path that
 * matches one of the favourite slots it checks: communication board, keyboard, email and text
 * messaging. After a confirmed deselect of a favourite, the matching slot is emptied, and the
 * buttons are refreshed after every toggle. The overrides also tell the base which button type
 * this command serves and how many preview buttons the page holds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SystemViewSelect.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    class SelectReadyMadeCommand : ReadyMadePreviewCommand
    {
        #region Constructor and Protected members

        public static string CommandID
        {
            get { return "{FA157316-5FEC-4019-BEC4-F9E0B28C61C4}"; }
        }

        public SelectReadyMadeCommand()
            : base(CommandID,
                   SVSResources.SelectReadyMadeCommandName,
                   SVSResources.SelectReadyMadeCommandDescription,
                   SVSResources.SubSystem,
                   SVSResources.SystemViewSelect)
        {
            ButtonOnlyCommand = true; 
        }

        /// <summary>
        /// Returns true only when a toggle happened. A null collection, an out-of-range index or a
        /// refused confirmation returns false and changes nothing.
        /// </summary>
        protected override bool ExecuteReadyMadeCommand(ReadyMadeCollection collection, ISelectedDisplaysCollection selectedDisplays, int readyMadeIndex, DisplayButton readyMadeButton)
        {
            bool toReturn = false;
            if (collection != null && readyMadeIndex >= 0 &&
                readyMadeIndex < collection.Count)
            {
                string readyMadeFile =
                    AbsolutifyPath(collection[readyMadeIndex].Path);

                // The question is asked only when the path is already selected and is a favourite,
                // that is, only when the toggle would deselect a favourite.
                bool canToggleCheck = true;
                if (selectedDisplays.IsAdded(readyMadeFile) &&
                    IsFavorite(readyMadeFile) &&
                    !AskToRemoveFavoriteFromSelected(readyMadeFile))
                {
                    canToggleCheck = false;
                }

                if (canToggleCheck)
                {
                    ToggleCheck(selectedDisplays,
                                readyMadeFile);

                    // Clearing runs only after a confirmed deselect, so a favourite that gets
                    // added keeps its slot.
                    if (!selectedDisplays.IsAdded(readyMadeFile) && IsFavorite(readyMadeFile))
                    {
                        ClearFavorite(readyMadeFile);
                    }

                    toReturn = true;

                    // Buttons are refreshed only after an actual toggle.
                    UpdateButtons();
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Relative paths are combined with the directory of the current display document, while
        /// rooted paths and paths starting with '$' are returned unchanged. Unlike
        /// SelectPageSetCommand, no GetFullPath normalization follows, so segments such as '..'
        /// stay as written.
        /// </summary>
        private string AbsolutifyPath(string path)
        {
            // if path is not rooted and not a global variable
            if (!Path.IsPathRooted(path) && !(path.Length > 0 && path[0] == '$'))
            {
                string dir = Path.GetDirectoryName(Document.DisplayDocument.FileName);
                return Path.Combine(dir, path);
            }
            return path; 
        }

        /// <summary>
        /// Empties the first favourite slot whose path equals the file, ignoring case. Because of
        /// the else-if chain, at most one slot is cleared even if several hold the same path.
        /// </summary>
        private void ClearFavorite(string readyMadeFile)
        {
            if (Document == null || Document.DisplayDocument == null)
            {
                return;
            }
            FavoriteOptions favoriteOptions = GetFavoriteOptions();
            if (String.Compare(readyMadeFile, favoriteOptions.CommunicationBoard, true) == 0)
            {
                favoriteOptions.CommunicationBoard = "";
            }
            else if (String.Compare(readyMadeFile, favoriteOptions.Keyboard, true) == 0)
            {
                favoriteOptions.Keyboard = "";
            }
            else if (String.Compare(readyMadeFile, favoriteOptions.Email, true) == 0)
            {
                favoriteOptions.Email = "";
            }
            else if (String.Compare(readyMadeFile, favoriteOptions.TextMessaging, true) == 0)
            {
                favoriteOptions.TextMessaging = "";
            }
        }

        /// <summary>
        /// Adds the path when GetIndex reports -1 and otherwise removes the entry at the found
        /// index, so each call flips the path's membership.
        /// </summary>
        private void ToggleCheck(ISelectedDisplaysCollection collSelected,
                                 string readyMadeFile)
        {
            int index = collSelected.GetIndex(readyMadeFile);
            if (index == -1)
            {
                collSelected.Add(readyMadeFile);
            }
            else
            {
                collSelected.Remove(index);
            }
        }

        /// <summary>
        /// Returns null when there is no document or display document; IsFavorite treats null as
        /// not a favourite.
        /// </summary>
        private FavoriteOptions GetFavoriteOptions()
        {
            if (Document == null || Document.DisplayDocument == null)
            {
                return null; 
            }
            return Document.DisplayDocument.Application.ActiveUser.
                        UserOptions.FavoriteOptions;
        }

        /// <summary>
        /// Shows a Yes/No question; any answer other than Yes returns false.
        /// </summary>
        private static bool AskToRemoveFavoriteFromSelected(string readyMadeFile)
        {

            if (CommunicatorMessageBox.Show("",
                 SVSResources.DeselectFavoritesQuestion,
                 VsMsgBoxType.vsMsgBoxYesNo, VsMsgBoxIcon.vsMsgBoxIconQuestion)
                 == VsMsgBoxResult.vsMsgBoxResultYes)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares case-insensitively against each favourite slot in turn and returns true on the
        /// first match.
        /// </summary>
        private bool IsFavorite(string readyMadeFile)
        {
            FavoriteOptions favoriteOptions = GetFavoriteOptions();
            if (favoriteOptions != null)
            {
                if (String.Compare(readyMadeFile,
                    favoriteOptions.CommunicationBoard, true) == 0)
                {
                    return true;
                }
                else if (String.Compare(readyMadeFile,
                    favoriteOptions.Keyboard, true) == 0)
                {
                    return true;
                }
                else if (String.Compare(readyMadeFile,
                    favoriteOptions.Email, true) == 0)
                {
                    return true;
                }
                else if (String.Compare(readyMadeFile,
                    favoriteOptions.TextMessaging, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This command handles only the ready-made selected button type.
        /// </summary>
        protected override bool IsSupportedButtonTypeID(string id)
        {
            if (id == ReadyMadeSelectedButtonType.ButtonTypeID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The count is one more than the highest list index of either the name buttons or the
        /// image preview buttons on the page; for example, highest indexes 3 and 5 give 6.
        /// </summary>
        protected override int GetReadyMadePreviewButtonTypeCount(
            VSCommunicatorLib.Page activePage)
        {
            return Math.Max(activePage.GetHighestListIndexByType(
                   ReadyMadeNameButtonType.ButtonTypeID),
                   activePage.GetHighestListIndexByType(
                   ReadyMadeImagePreviewButtonType.ButtonTypeID)) + 1;
        }

        #endregion Constructor and Protected members
    }
}
