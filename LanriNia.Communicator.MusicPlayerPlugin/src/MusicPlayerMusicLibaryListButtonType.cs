/*
 * Drives a list-style button that shows one music library entry per button, offset by the library
 * view's scroll level. Before an update, OnBeforeUpdateButton copies selection colors, border
 * thickness and the starting view from plugin properties onto the shared document, and document
 * flags keep it from doing so more than once. GetAttributes uses those colors to frame the
 * selected entry. UpdateButtonAfterSelection fills in text or album art according to the
 * picture-mode property. StartEdit and StopEdit work as a pair around one settings control that
 * carries that mode.
 */
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerMusicLibaryListButtonType : MultiStateButtonType<MusicPlayerDocument>
    {
        /// <summary>
        /// Key of the per-button property that holds the picture mode. Only the value "1" turns on
        /// album art; any other value, or none, means text only.
        /// </summary>
        private const string _pictureModeProperty = "pictureModeProperty";
     
        /// <summary>
        /// Settings control shared between StartEdit and StopEdit. StopEdit sets it back to null,
        /// so the next StartEdit builds a new one.
        /// </summary>
        private MusicLibraryListUserControl _userControl;

        public static string ButtonTypeID
        {
            get { return "{2E643625-9444-4f6f-A7ED-238F772344C7}"; }
        }

        public MusicPlayerMusicLibaryListButtonType():base(ButtonTypeID,
                                                                       MusicPlayerResources.MusicPlayerMusicLibaryListButtonName,
                                                                       MusicPlayerResources.MusicPlayeMusicLibaryListButtonInfo,
                                                                       MusicPlayerResources.ButtonGroupName,
                                                                       MusicPlayerResources.ButtonTypeMusicLibSubGroup)                                                
        {
            // Marks the type as a list; the index math in this class relies on each button's
            // ButtonType.ListIndex.
            IsList = true;
            // Buttons of this type carry the select, click-to-play and click-to-add commands by
            // default.
            DefaultCommands = new List<string>();
            DefaultCommands.Add(MusicLibarySelectItemCommand.CommandID);
            DefaultCommands.Add(MusicLibaryListClickToPlayCommand.CommandID);
            DefaultCommands.Add(MusicLibaryClickToAddCommand.CommandID);
            _userControl = null;
        }

        protected override void UpdateButtonAfterSelection(int buttonID,
            List<IProperty> properties)
        {
            DisplayDocument document = Document.DisplayDocument;
            DisplayButton button = document.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                // calc offset
                int ListIndexMultyplier = document.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
                // The highest list index plus one is used as the page size. Example: buttons with
                // indices 0 to 3 give 4, so at ScrollLevel 2 the first item is 8 and the button
                // with ListIndex 1 shows item 9.
                int firstIndex = Document.MusicLibaryListViewHandler.ScrollLevel * ListIndexMultyplier;
                int indexOfItem = firstIndex + button.ButtonType.ListIndex;
             
                string picMode = GetPropertyValue(properties,_pictureModeProperty);
                // A null or missing mode compares unequal to "1", so such buttons take the plain
                // text branch at the end.
                if(string.Compare(picMode,"1") == 0)
                {
                    // display album arts
                    if (Document.MusicLibaryListViewHandler.State == DisplayState.Album)
                    {
                        // Album art is used only while the view lists albums. In picture mode, the
                        // other views show plain text and clear any earlier picture.
                        string album = Document.MusicLibaryListViewHandler.GetItemAtIndex(indexOfItem);
                        string albumArt = string.Empty;
                        if (!string.IsNullOrEmpty(album))
                        {
                            // If this album's cover file is missing, the shared no-cover image is
                            // used instead. If that file is missing too, the button is blanked.
                            albumArt = Document.GetAlbumArtPath(album,GetPicturePathType.Album,false);

                            if (File.Exists(albumArt))
                            {   
                                button.Stretch = true;
                                button.PictureFileName = albumArt;

                                // The album name is placed bottom-right while the picture is
                                // stretched to the button.
                                button.TextObject.Text = Document.MusicLibaryListViewHandler.GetItemAtIndex(indexOfItem);
                                button.TextObject.TextPlacement = TextPlacement.txtpBottomRight;
                            }
                            else if (File.Exists(Document.GetNoCoverPath()))
                            {
                                button.Stretch = true;
                                button.PictureFileName = Document.GetNoCoverPath();

                                button.TextObject.Text = Document.MusicLibaryListViewHandler.GetItemAtIndex(indexOfItem);
                                button.TextObject.TextPlacement = TextPlacement.txtpBottomRight;
                            }
                            else
                            {
                                button.TextObject.Text = string.Empty;
                                button.PictureFileName = string.Empty;
                            }
                        }
                        else
                        {
                            // An empty name means there is no album at this position, so both text
                            // and picture are cleared.
                            button.TextObject.Text = string.Empty;
                            button.PictureFileName = string.Empty;
                        }
                      
                        
                    }
                    else
                    {
                        button.TextObject.Text = Document.MusicLibaryListViewHandler.GetItemAtIndex(indexOfItem);
                        button.PictureFileName = string.Empty;
                    }
                }
                else
                {
                    // Text mode sets only the text; any PictureFileName already on the button
                    // stays as it is.
                    button.TextObject.Text = Document.MusicLibaryListViewHandler.GetItemAtIndex(indexOfItem);
                }
            }    
        }

        /// <summary>
        /// Runs before each button update, but each block does its work only once per document.
        /// Each block sets its flag only after all of its reads succeed. If Convert.ToInt32 can't
        /// parse a value it throws before the flag is set, so the reads are tried again on the next
        /// update.
        /// </summary>
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (!Document.MusicListColorIsInitialized)
            {
                // Get color
                string selectedBorderColor = GetPluginPropertyValue("{AB760305-5D35-4c5e-BFFA-7C2CAB298436}", button);
                string selectedBGColor = GetPluginPropertyValue("{EBFDC9D2-FA31-4465-AE70-2E356617ADAB}", button);
                Document.MusicLibrarySelectedBorderColor = System.Convert.ToInt32(selectedBorderColor);
                Document.MusicLibrarySelectedBGColor = System.Convert.ToInt32(selectedBGColor);

                Document.SelectedBorderThicness = System.Convert.ToInt32(GetPluginPropertyValue("{4C89AF09-02C2-4e17-BC9E-CDAB7CFD2256}", button));
                Document.MusicListColorIsInitialized = true;
            }

            if (!Document.DefaultLibraryContentRed)
            {
                int columnSelection = System.Convert.ToInt32(GetPluginPropertyValue("{C0749044-E4FF-4795-B449-8F5E0087DE5A}", button));

                // 1, 2 and 3 select songs, albums and artists. Any other number leaves the view
                // state alone but still marks this step as done.
                if (columnSelection == 1)
                    Document.MusicLibaryListViewHandler.State = DisplayState.Song;
                else if (columnSelection == 2)
                    Document.MusicLibaryListViewHandler.State = DisplayState.Album;
                else if (columnSelection == 3)
                    Document.MusicLibaryListViewHandler.State = DisplayState.Artist;
              
                Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(MusicLibraryStatusButton.ButtonTypeID);
                Document.DefaultLibraryContentRed = true;
            }
       
        }
        /// <summary>
        /// Uses the same page size and scroll offset as UpdateButtonAfterSelection, so both agree
        /// on which item the button at position index shows.
        /// </summary>
        protected override ButtonAttributes GetAttributes(int index)
        {
            ButtonAttributes ba = new ButtonAttributes();

            // An empty library makes every button unselectable before any offset is computed.
            if (Document.MusicLibaryListViewHandler.GetListCount() == 0)
            {
                ba.Selectable = Utilities.Tristate.False;
                return ba; // no items 
            }

             // calc offset
            int ListIndexMultyplier = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(ID) + 1;
            int firstIndex = Document.MusicLibaryListViewHandler.ScrollLevel * ListIndexMultyplier;
            int indexOfItem = firstIndex + index;
            
            // An empty string at the computed position means this button has no item, so it can't
            // be selected.
            if (Document.MusicLibaryListViewHandler.GetItemAtIndex(indexOfItem).Equals(""))
            {
                ba.Selectable = Utilities.Tristate.False; // no items 
                return ba;
            }

            // Only the item that matches the view's SelectedItem gets the border and background
            // colors stored by OnBeforeUpdateButton; other buttons keep the default attributes.
            if (indexOfItem == Document.MusicLibaryListViewHandler.SelectedItem)
            {
                ba.BorderColor = Document.MusicLibrarySelectedBorderColor;
                ba.BorderThickness = Document.SelectedBorderThicness;

                 ba.BGColor = Document.MusicLibrarySelectedBGColor;
               
            }

          
            return ba;
        }
        /// <summary>
        /// Reuses a control left by an earlier StartEdit, then sets its Picture to 1 or 0 so the
        /// editor opens showing the stored mode.
        /// </summary>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_userControl == null)
            {
                _userControl = new MusicLibraryListUserControl();
            }

            string pictureMode = GetPropertyValue(properties, _pictureModeProperty);
            if (string.Compare(pictureMode, "1") == 0)
            {
                _userControl.Picture = 1;
            }
            else
            {
                _userControl.Picture = 0;
            }
           
            
            return _userControl;
        }

        /// <summary>
        /// Writes the control's Picture back as a string, for example 1 becomes "1". Without a
        /// prior StartEdit the returned list is empty.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            List<IProperty> propertes = new List<IProperty>();
            if (_userControl != null)
            {
                int radioBtnSelection = _userControl.Picture;
                propertes.Add(new PropertyClass(_pictureModeProperty,radioBtnSelection.ToString()));
                 
            }

            _userControl = null;
            return propertes;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton != null)
            {
                string setupViewText = MusicPlayerResources.MusicLibraryItem;
                // ListIndex is zero-based, so the first button replaces %1% in the resource text
                // with 1.
                int listIndex = displayButton.ButtonType.ListIndex + 1;
                setupViewText = setupViewText.Replace("%1%", listIndex.ToString());
                displayButton.FixedSetupViewText = setupViewText;
                displayButton.LockNormalText = true;
            }
        }
    }
}
