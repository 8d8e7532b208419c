/*
 * Keeps the visual side of a match board. For each board position it remembers which display
 * button sits there and a CardInfo snapshot of that button's original look, and it repaints the
 * buttons from the cell states held by the inner Board object. RegisterBoardButton fills the two
 * parallel arrays after InitializeFlexisoftBoard has sized them. ScrambleBoard and SwitchCells
 * then move CardInfo entries between positions while the button IDs stay put, so a card's look
 * travels to another button. UpdateObject picks a back face, the card face or a hidden button for
 * each position, UpdateButton writes those values onto the button, and RestorePage puts every
 * snapshot back on the button it came from.
 */
using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Match
{
	class FlexisoftBoard
	{
		/// <summary>
		/// Back-reference used to reach the display and the application tools; MatchDocument sets
		/// it after construction, and every button lookup goes through it.
		/// </summary>
		private MatchDocument _matchDocument;

		/// <summary>
		/// Holds the cell states (Board.BOARDTYPE) and the pairing rules; this class only mirrors
		/// those states onto buttons.
		/// </summary>
		private Board m_objBtBoard;

		/// <summary>
		/// Display button ID for each position, or -1 while no button is registered there;
		/// UpdateObject and RestorePage skip -1 slots.
		/// </summary>
		private int[] m_arBoardObjects;

		/// <summary>
		/// Appearance snapshot per position, null until a button is registered there; scrambling
		/// reorders the entries, and each entry keeps the OriginalPos of the button it was taken
		/// from.
		/// </summary>
		private CardInfo[] m_arCardInfos;

		/// <summary>
		/// Highlight values for a face-up card, rebuilt on every UpdateObject call from
		/// PluginProperties, with the card's own value used for any setting left at -1.
		/// </summary>
		private CardInfo m_objSelectedInfo;

        /// <summary>
        /// Must be assigned before any redraw, since UpdateObject reads it without a null check.
        /// </summary>
        private PluginProperties _pluginProperties;

        public PluginProperties PluginProperties
        {
            get { return _pluginProperties; }
            set { _pluginProperties = value; }
        }

		public MatchDocument MatchDocument
		{
			set { _matchDocument = value; }
		}


		public int Size
		{
			get { return m_objBtBoard.Size; }
		}

		/// <summary>
		/// These setters write into the current highlight object, which UpdateObject replaces on
		/// its next call, so a value set here lasts only until the next redraw.
		/// </summary>
		public int SelectedBackgroundColor
		{
			set { m_objSelectedInfo.BackColor = value; }
		}

		public int SelectedBorderThickness
		{
			set { m_objSelectedInfo.BorderThickness = value; }
		}

		public int SelectedBorderColor
		{
			set { m_objSelectedInfo.BorderColor = value; }
		}

		public FlexisoftBoard()
		{
			m_objBtBoard = new Board();
		}

		/// <summary>
		/// Sizes both arrays and the inner board to nSize and marks every slot as having no button;
		/// CardInfo entries stay null until RegisterBoardButton runs for their position.
		/// </summary>
		public void InitializeFlexisoftBoard( int  nSize )
		{
			m_arBoardObjects = new int[nSize];
			m_arCardInfos = new CardInfo[nSize];
			m_objBtBoard.InitializeBoard( nSize );

			for( int ii = 0; ii < nSize; ++ii )
			{
				m_arBoardObjects[ii] = -1;
			}
		}

		public Board.BOARDTYPE GetAt( int pos )
		{
			return m_objBtBoard.GetAt( pos );
		}

		public void SetAt( int pos, Board.BOARDTYPE ftPiece )
		{
			m_objBtBoard.SetAt( pos, ftPiece );
		}

		public void RegisterBoardButton( int buttonID, int pos )
		{
			// Out-of-range positions are ignored.
			if( pos < 0 || pos >= m_objBtBoard.Size )
			{
                return;
			}

			// The ID is stored before the button lookup, so if the lookup throws, the slot keeps
			// its ID but gets no CardInfo, and UpdateObject then leaves that button alone.
			m_arBoardObjects[pos] = buttonID;

			DisplayButton displayButton = null;

			try
			{
				displayButton = _matchDocument.DisplayDocument.Display.GetButtonFromID( buttonID );
			}
			catch
			{
				return;
			}

			// Captures the button's current look as this card's face; later redraws paint this
			// face or the back over it, and RestorePage writes it back.
			m_arCardInfos[pos] = new CardInfo();
            m_arCardInfos[pos].BackColor = displayButton.BackgroundColor;
            m_arCardInfos[pos].Font = displayButton.TextFont.Name;
            m_arCardInfos[pos].FontSize = displayButton.TextFont.Size;
            m_arCardInfos[pos].ForeColor = displayButton.TextObject.TextColor;
            m_arCardInfos[pos].PictureFileName = displayButton.PictureFileName;
            m_arCardInfos[pos].Text = displayButton.TextObject.Text;
            m_arCardInfos[pos].BorderThickness = displayButton.BorderThickness;
            m_arCardInfos[pos].BorderColor = displayButton.BorderColor;
            m_arCardInfos[pos].SoundOnClick.CopyFrom(displayButton.SoundOnClick);
            m_arCardInfos[pos].AudibleCue.CopyFrom(displayButton.AudibleCueObject);
            m_arCardInfos[pos].Gradient = displayButton.ButtonEffect;

			// OriginalPos stays with the snapshot when scrambling moves it, which lets RestorePage
			// find the button the snapshot came from.
			m_arCardInfos[pos].OriginalPos = pos;

			// Paints the button at once according to its cell state.
			UpdateObject( pos, false );
		}

		/// <summary>
		/// No range check here; the only shown caller loops over 0 to Size - 1.
		/// </summary>
		public int GetBoardButtonID(int pos)
		{
			return m_arBoardObjects[pos];
		}

		/// <summary>
		/// Asks the board for a permutation and applies it to the CardInfo array by walking its
		/// cycles, so the card at position k ends at the position named by entry k. Example with
		/// entries 2,0,1: at ii 0 the cards at 2 and 0 swap and the entries become 1,0,2; then the
		/// cards at 1 and 0 swap and the entries become 0,1,2, leaving the cards in the order
		/// c1,c2,c0. Button IDs are not moved, so only appearances change places.
		/// </summary>
		public void ScrambleBoard()
		{
			BoardPosition[] arPositions = m_objBtBoard.ScrambleBoard();

			for( int ii = 0; ii < m_objBtBoard.Size; ++ii )
			{
				// Each pass settles one position. After the swap, the entry for the position just
				// filled is set to point at itself, and entry ii takes over what that position
				// pointed to, so the loop ends once ii points at itself.
				while( !arPositions[ii].Equals( ii ) )
				{
					BoardPosition curPos = new BoardPosition();
	                BoardPosition objNewPos = new BoardPosition();

					curPos.Pos = ii;
					SwitchCells( arPositions[ii], curPos );

					objNewPos.Pos = arPositions[ii].Pos;
					arPositions[ii].Pos = arPositions[objNewPos.Pos].Pos;
					arPositions[objNewPos.Pos].Pos = objNewPos.Pos;
				}
			}

			// Repaints every button without a window refresh so that the new order is shown.
			UpdateBoardButtons( false );
		}

		public void ResetBoard()
		{
			// Only the cell states are reset here; the CardInfo order is left as it is.
			m_objBtBoard.ResetBoard();
			UpdateBoardButtons( false );
		}

		/// <summary>
		/// Swaps only the appearance snapshots; the cell states in the inner board and the button
		/// IDs stay where they are.
		/// </summary>
		public void SwitchCells( BoardPosition cell1pos, BoardPosition cell2pos )
		{
			CardInfo tempInfo;

			tempInfo = m_arCardInfos[cell1pos.Pos];

			m_arCardInfos[cell1pos.Pos] = m_arCardInfos[cell2pos.Pos];
			m_arCardInfos[cell2pos.Pos] = tempInfo;
		}

		public bool ValidBoardPosition( int pos )
		{
			return m_objBtBoard.ValidBoardPosition( pos );
		}

		public bool ArePairs( int pos1, int pos2 )
		{
			return m_objBtBoard.ArePairs( pos1, pos2 );
		}

		/// <summary>
		/// Chooses how the button at pos looks from its cell state. FT_NONE hides the button, FT_UP
		/// shows the face with the highlight values, and FT_DOWN shows the back when GameType is
		/// true or the plain face otherwise. Positions without a button or a snapshot are skipped.
		/// </summary>
		private void UpdateObject( int pos, bool bRefresh )
		{
			if( pos < 0 || pos >= m_objBtBoard.Size )
			{
				return;
			}

			if( m_arBoardObjects[pos] == -1 )
			{
				return;
			}

			CardInfo tempInfo = m_arCardInfos[pos];

			if( tempInfo == null )
				return;

			// Because this is rebuilt on each call, every -1 property falls back to this card's
			// own value; for example, SelectedBorderThicness -1 with a card border of 2 gives a
			// highlight border of 2.
			m_objSelectedInfo = new CardInfo();

            if (PluginProperties.SelectedBorderThicness != -1 )
			{
                m_objSelectedInfo.BorderThickness = PluginProperties.SelectedBorderThicness;
			}
			else
			{
				m_objSelectedInfo.BorderThickness = tempInfo.BorderThickness;
			}

            if (PluginProperties.SelectedBackGroundColor != -1)
			{
                m_objSelectedInfo.BackColor = PluginProperties.SelectedBackGroundColor;
			}
			else
			{
				m_objSelectedInfo.BackColor = tempInfo.BackColor;
			}

            if (PluginProperties.SelectedBorderColor != -1)
			{
                m_objSelectedInfo.BorderColor = PluginProperties.SelectedBorderColor;
			}
			else
			{
				m_objSelectedInfo.BorderColor = tempInfo.BorderColor;
			}

            switch (m_objBtBoard.GetAt(pos))
            {
                case Board.BOARDTYPE.FT_NONE:
                    {
                        bool bVisible = false;
                        if (PluginProperties.GameType)
                        {
                            UpdateButton(m_arBoardObjects[pos],
                                         PluginProperties.BackText,
                                         PluginProperties.BackPicture,
                                         PluginProperties.BackBackGroundColor,
                                         PluginProperties.BackFrontColor,
                                         bVisible,
                                         PluginProperties.BackFont,
                                         PluginProperties.BackFontSize,
                                         tempInfo.BorderColor,
                                         tempInfo.BorderThickness,
                                         tempInfo.SoundOnClick,
                                         tempInfo.AudibleCue,
                                         tempInfo.Gradient);
                        }
                        else
                        {
                            // With GameType false the removed card is blanked. Empty strings and
                            // -1 mean "leave unchanged" in UpdateButton, but text and picture are
                            // always assigned, so both are cleared.
                            UpdateButton(m_arBoardObjects[pos], "", "", -1, -1, bVisible, "", -1, -1, -1, null, null, tempInfo.Gradient);
                        }

                        break;
                    }
                case Board.BOARDTYPE.FT_UP:
                    {
                        bool bVisible = true;
                        UpdateButton(m_arBoardObjects[pos],
                                        tempInfo.Text,
                                        tempInfo.PictureFileName,
                                        m_objSelectedInfo.BackColor,
                                        tempInfo.ForeColor,
                                        bVisible,
                                        tempInfo.Font,
                                        tempInfo.FontSize,
                                        m_objSelectedInfo.BorderColor,
                                        m_objSelectedInfo.BorderThickness,
                                        tempInfo.SoundOnClick,
                                        tempInfo.AudibleCue,
                                        tempInfo.Gradient);
                        // Speaks the card only once per reveal; the FT_DOWN branch clears
                        // HasSpoken when the card is turned back, so the card speaks again the
                        // next time it is turned up.
                        if( PluginProperties.GameType &&  !tempInfo.SoundOnClick.HasSpoken)
                        {
                            PlaySounds(tempInfo.SoundOnClick, tempInfo.Text);
                            tempInfo.SoundOnClick.HasSpoken = true;
                        }
                        break;
                    }
                case Board.BOARDTYPE.FT_DOWN:
                    {
                        bool bVisible = true;
                        if (PluginProperties.GameType)
                        {
                            tempInfo.SoundOnClick.HasSpoken = false;
                            UpdateButton(m_arBoardObjects[pos],
                                         PluginProperties.BackText,
                                         PluginProperties.BackPicture,
                                         PluginProperties.BackBackGroundColor,
                                         PluginProperties.BackFrontColor,
                                         bVisible,
                                         PluginProperties.BackFont,
                                         PluginProperties.BackFontSize,
                                         tempInfo.BorderColor,
                                         tempInfo.BorderThickness,
                                         tempInfo.SoundOnClick,
                                         tempInfo.AudibleCue,
                                         tempInfo.Gradient);
                        }
                        else
                        {
                            // In this mode the face stays visible, painted with the card's own
                            // colours and border rather than the highlight.
                            UpdateButton(m_arBoardObjects[pos],
                                            tempInfo.Text,
                                            tempInfo.PictureFileName,
                                            tempInfo.BackColor,
                                            tempInfo.ForeColor,
                                            bVisible,
                                            tempInfo.Font,
                                            tempInfo.FontSize,
                                            tempInfo.BorderColor,
                                            tempInfo.BorderThickness,
                                            tempInfo.SoundOnClick,
                                            tempInfo.AudibleCue,
                                            tempInfo.Gradient);
                        }
                        break;
                    }
                default:
                     {
                         break;
                     }
            }   
		}


        /// <summary>
        /// Only TTS, SAPI and WAV sound types play. Any other type is silent. The button text is
        /// passed as the sentence, and WAV plays the configured file name.
        /// </summary>
        private void PlaySounds(SoundInfo SoundOnClick, string buttonText)
        {
            if (SoundOnClick.SoundType == SoundType.TTS)
            {
                _matchDocument.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(buttonText, SoundOnClick.WaitUntilFinished);
            }
            else if (SoundOnClick.SoundType == SoundType.SAPI)
            {
                _matchDocument.DisplayDocument.Application.Tools.SpeechController.PlaySentence(buttonText, SoundOnClick.SapiAsReserve, SoundOnClick.WaitUntilFinished);
            }
            else if (SoundOnClick.SoundType == SoundType.WAV)
            {
                _matchDocument.DisplayDocument.Application.Tools.SpeechController.PlaySoundFile(SoundOnClick.FileName, false, SoundOnClick.WaitUntilFinished);
            }
        }



		/// <summary>
		/// Redraws positions 0 to Size - 1 in order. The refresh flag only controls whether the
		/// application window is repainted afterwards, which OnBoardClick requests before its pause
		/// so that both chosen cards are on screen.
		/// </summary>
		public void UpdateBoardButtons( bool refresh )
		{
			for( int ii = 0; ii < m_objBtBoard.Size; ++ii )
			{
				UpdateObject( ii, false );
			}

			if ( refresh == true )
			{
                _matchDocument.DisplayDocument.Application.Tools.Window.Refresh();
			}
		}

		/// <summary>
		/// Writes a look onto one button. A -1 for a number, an empty string for the font and null
		/// for a sound all mean "keep the button's current value", while visibility, text, picture
		/// and effect are always written. Does nothing if the display document is gone or the ID
		/// lookup throws.
		/// </summary>
		private void UpdateButton( int buttonID, string strText, string strPicture, int bg, int fg, bool visible, string Font, int FontSize, int BorderColor, int BorderThickness, SoundInfo objSoundOnClick, SoundInfo objAudibleCue, ButtonEffect gradient)
		{

			if (_matchDocument.DisplayDocument == null)
			{
				return;
			}

			DisplayButton theButton = null;

			try
			{
				theButton = _matchDocument.DisplayDocument.Display.GetButtonFromID( buttonID );
			}
			catch
			{
				return;
			}

			IDisplayObject theobjectButton = (IDisplayObject) theButton;

			theobjectButton.Visible = visible;

			if( Font != "" )
			{
				
				theButton.TextFont.Name = Font;
			}

			if( FontSize != -1 )
			{
				theButton.TextFont.Size = FontSize;
			}

			
			if(  strText != "" )
			{
				theButton.TextObject.Text = strText;
			}
			else
			{
				theButton.TextObject.Text = "";
			}

			theButton.PictureFileName = strPicture;

			
			if( bg != -1 )
			{
				theButton.BackgroundColor = bg;
			}

			if( fg != -1 )
			{
				theButton.TextObject.TextColor = fg;
			}

			if( BorderColor != -1 )
			{
				theButton.BorderColor = BorderColor;
			}

			if( BorderThickness != -1 )
			{
				theButton.BorderThickness = BorderThickness;
			}

			if(objSoundOnClick != null)
			{
				theButton.SoundOnClick.CustomText = objSoundOnClick.CustomText;
				theButton.SoundOnClick.FileName = objSoundOnClick.FileName;
				theButton.SoundOnClick.SapiAsReserve = objSoundOnClick.SapiAsReserve;
				theButton.SoundOnClick.SoundType = objSoundOnClick.SoundType;
				theButton.SoundOnClick.UseButtonText = objSoundOnClick.UseButtonText;
				theButton.SoundOnClick.WaitUntilFinished = objSoundOnClick.WaitUntilFinished;
			}

			if(objAudibleCue != null)
			{
				theButton.AudibleCueObject.CustomText = objAudibleCue.CustomText;
				theButton.AudibleCueObject.FileName = objAudibleCue.FileName;
				theButton.AudibleCueObject.SapiAsReserve = objAudibleCue.SapiAsReserve;
				theButton.AudibleCueObject.SoundType = objAudibleCue.SoundType;
				theButton.AudibleCueObject.UseButtonText = objAudibleCue.UseButtonText;
				theButton.AudibleCueObject.WaitUntilFinished = objAudibleCue.WaitUntilFinished;
			}

			theButton.ButtonEffect = gradient;
		}

		public void SelectCell( int pos )
		{
			m_objBtBoard.SelectCell( pos );
		}

		/// <summary>
		/// True only when every cell is FT_NONE, that is, when all cards have been removed; the
		/// loop stops at the first other cell. A board of size 0 counts as won.
		/// </summary>
		public bool CheckForVictory()
		{
			bool bVictory = true;
	
			for( int ii = 0; ii < m_objBtBoard.Size; ++ii )
			{
				if( m_objBtBoard.GetAt( ii ) != Board.BOARDTYPE.FT_NONE )
				{
					bVictory = false;
					break;
				}
			}

			return bVictory;
		}


		/// <summary>
		/// Walks the scrambled snapshots and writes each one back, visible, onto the button
		/// recorded in its OriginalPos, so every button gets its own original look whatever order
		/// the cards are in. That button's slot is then set to -1, after which UpdateObject ignores
		/// it.
		/// </summary>
		public void RestorePage()
		{
			for( int ii = 0; ii < m_objBtBoard.Size; ++ii )
			{
				CardInfo tempInfo = m_arCardInfos[ii];

				if( tempInfo != null )
				{
					UpdateButton( m_arBoardObjects[tempInfo.OriginalPos], 
						          tempInfo.Text,
								  tempInfo.PictureFileName,
								  tempInfo.BackColor,
								  tempInfo.ForeColor,
								  true,
								  tempInfo.Font,
								  tempInfo.FontSize,
								  tempInfo.BorderColor,
								  tempInfo.BorderThickness,
								  tempInfo.SoundOnClick,
								  tempInfo.AudibleCue,
								  tempInfo.Gradient);
					
					m_arBoardObjects[tempInfo.OriginalPos] = -1;
				}
			}
		}

        /// <summary>
        /// Drops the references to the board, the document and the snapshots, but keeps the button
        /// ID array. RestorePage has to run first, since it needs the document and the snapshots.
        /// </summary>
        public void ReleaseObjects()
        {
            m_objBtBoard = null;
            _matchDocument = null;
			for(int ii = 0; ii < m_arCardInfos.Length; ++ii)
			{
				m_arCardInfos[ii] = null;
			}
			m_objSelectedInfo = null;
        }

		public void RemoveAll()
		{
            RestorePage();
		}

        /// <summary>
        /// Looks up every stored button ID and returns false on the first lookup that throws; slots
        /// that were never registered still hold -1 and are looked up as well.
        /// </summary>
        public bool CheckConsistency()
        {
            Display display = _matchDocument.DisplayDocument.Display;

            for( int ii = 0; ii < m_arBoardObjects.Length; ++ii)
            {
                try
                {
                    display.GetButtonFromID( m_arBoardObjects[ii] );
                }
                catch
                {
                    return false;
                }
            }

            return true;

        }
	}
}
