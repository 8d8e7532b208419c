/*
 * Runs a properties dialog for the tic-tac-toe plugin where each of two players is set to human or
 * computer and given a colour. The constructor fills the combo boxes, then loads stored values
 * through SetPluginProperties from either the page list or the display list. GetPluginProperties
 * turns the current fields back into four id/string pairs. The player and colour fields are the
 * shared state: the combo handlers, colour buttons and reset button write them, and
 * GetPluginProperties reads them. A value missing from the stored list is taken from that
 * property's declared default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TicTacToe.Properties;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;


namespace LanriNia.Communicator.TicTacToe
{
	public partial class TicTacToePluginPropertiesDialog : PluginPropertiesDialog
	{
		/// <summary>
		/// Holds designer components and is disposed in Dispose; it stays null when the designer
		/// adds none.
		/// </summary>
		private IContainer components;
		private ComboBox comboBox1;
		private ComboBox comboBox2;
		private Label label1;
		private Label label2;
		private Label label4;
		private Label label5;
		private Button _playerOneColorBtn;
		private Button _playerTwoColorBtn;
		private Button button1;
		private Utilities.Forms.LabelWithDivider labelWithDivider2;
		private Utilities.Forms.LabelWithDivider labelWithDivider3;

		// Player modes (1 human, 2 computer) and Win32 colours, and whether each was read from
		// the stored values.
		private int _playerOne;
		private int _playerTwo;
		private int _playerOneColor;
		private int _playerTwoColor;
		/// <summary>
		/// Set true only inside the loop of SetPluginProperties, and checked right after it to
		/// decide whether the declared default is looked up.
		/// </summary>
		private bool _defaultPlayerOneSet;
		private bool _dafaultPlayerTwoSet;
		private bool _playerOneColorSet;
		private bool _playerTwoColorSet;

		public TicTacToePluginPropertiesDialog(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages) :
			base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
		{
			// Must run first, because the combo boxes and buttons it creates are used by every
			// following line.
			InitializeComponent();

		    comboBox1.Items.Add(TicTacToeRes.Human);
		    comboBox1.Items.Add(TicTacToeRes.Computer);

		    comboBox2.Items.Add(TicTacToeRes.Human);
		    comboBox2.Items.Add(TicTacToeRes.Computer);

            // Preselect before the stored values are read; loading then overwrites these choices
            // through the SelectedIndexChanged handlers.
            comboBox1.SelectedIndex = 0;
		    // Because each assignment fires its SelectedIndexChanged handler, _playerOne starts at
		    // 1 and _playerTwo at 2 before anything is loaded.
		    comboBox2.SelectedIndex = 1;


			// Stored before the mode check, which passes _page to
			// HasPagePropertiesFromSelectedPlugin and then hands one of the two lists to
			// SetPluginProperties.
			_plugin = plugin;
			_page = page;
			_display = display;

		    

		    // Page values take precedence over display values when the selected plugin has any on
		    // this page, and the dialog then opens in page mode.
		    if (HasPagePropertiesFromSelectedPlugin(_page))
		    {
                _defaultModePage = true;
                SetPluginProperties(_page);
		    }
		    else
		    {
                SetPluginProperties(_display);
		    }
		}

		/// <summary>
		/// Values are saved as strings: the player modes as 1 or 2, the colours as Win32 integers.
		/// </summary>
		protected override List<PluginPropertyValue> GetPluginProperties()
		{
			List<PluginPropertyValue> list = new List<PluginPropertyValue>();

            // The fields are written as they stand, so values loaded from defaults and never
            // touched are saved too.
            list.Add(new PluginPropertyValue("{1F118555-1050-46fa-B48B-C225E1DEB05F}", _playerOne.ToString()));
			list.Add(new PluginPropertyValue("{62125A70-26F5-4cf5-A87A-77EDE673DC43}", _playerTwo.ToString()));
            list.Add(new PluginPropertyValue("{3834C7C2-8E97-473a-A28A-F28756CEB2AB}", _playerOneColor.ToString()));
			list.Add(new PluginPropertyValue("{15E8745B-AC1D-4790-B4CF-A7C4CFAA9016}", _playerTwoColor.ToString()));

			return list;
		}

		/// <summary>
		/// Each property id appears in GetPluginProperties with the same meaning; changing an id
		/// here without changing it there breaks the round trip.
		/// </summary>
		protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
		{
			// If an id occurs more than once, the last non-empty value wins. Convert.ToInt32
			// throws a FormatException on text that is not a whole number.
			foreach (PluginPropertyValue property in propertyList)
			{

			    // An empty stored value counts as unset, so the default lookup below still applies
			    // to it.
			    if (property.Id.Equals("{3834C7C2-8E97-473a-A28A-F28756CEB2AB}") && !property.Value.Equals(""))
			    {
                    _playerOneColor = Convert.ToInt32(property.Value);
                    _playerOneColorSet = true;
                    // A Win32 colour keeps red in the low byte, so a stored "255" turns the button
                    // pure red.
                    _playerOneColorBtn.BackColor = ColorTranslator.FromWin32(_playerOneColor);
			    }
                if (property.Id.Equals("{15E8745B-AC1D-4790-B4CF-A7C4CFAA9016}") && !property.Value.Equals(""))
                {
                    _playerTwoColor = Convert.ToInt32(property.Value);
                    _playerTwoColorSet = true;
                    _playerTwoColorBtn.BackColor = ColorTranslator.FromWin32(_playerTwoColor);
                }

                if (property.Id.Equals("{1F118555-1050-46fa-B48B-C225E1DEB05F}") && !property.Value.Equals(""))
                {
                    _playerOne = Convert.ToInt32(property.Value);
                    _defaultPlayerOneSet = true;
                }

                if (property.Id.Equals("{62125A70-26F5-4cf5-A87A-77EDE673DC43}") && !property.Value.Equals(""))
                {
                    _playerTwo = Convert.ToInt32(property.Value);
                    _dafaultPlayerTwoSet = true;
                }
					
            }

		    IPluginProperty pProp;

            // Fall back to the plugin's declared default only when no stored value was found; if
            // the plugin declares none, the preselected value from the constructor stays.
            if (!_defaultPlayerOneSet)
            {
                pProp = GetPluginProperty("{1F118555-1050-46fa-B48B-C225E1DEB05F}");
                if (pProp != null)
                {
                    // The declared default goes through the same Convert.ToInt32 as a stored
                    // string, so it must also be a whole number in text form.
                    _playerOne = Convert.ToInt32(pProp.DefaultValue);
                }
            }
            // Player mode is stored 1-based while the combo index is 0-based, so a stored 1
            // selects the first item and a stored 2 the second. A value outside 1..2 makes this
            // assignment throw.
            comboBox1.SelectedIndex = _playerOne - 1;
            

            if (!_dafaultPlayerTwoSet)
            {
                pProp = GetPluginProperty("{62125A70-26F5-4cf5-A87A-77EDE673DC43}");
                if (pProp != null)
                {
                    _playerTwo = Convert.ToInt32(pProp.DefaultValue);
                }
            }
            // The same 1-based mapping as player one: a stored 2 selects the second item.
            comboBox2.SelectedIndex = _playerTwo - 1;


            if (!_playerTwoColorSet)
            {
                pProp = GetPluginProperty("{15E8745B-AC1D-4790-B4CF-A7C4CFAA9016}");
                if (pProp != null)
                {
                    _playerTwoColor = Convert.ToInt32(pProp.DefaultValue);
                    // The button is recoloured only when a default exists; otherwise it keeps its
                    // designer colour while the field stays 0.
                    _playerTwoColorBtn.BackColor = ColorTranslator.FromWin32(_playerTwoColor);
                }
            }

            if (!_playerOneColorSet)
            {
                pProp = GetPluginProperty("{3834C7C2-8E97-473a-A28A-F28756CEB2AB}");
                if (pProp != null)
                {
                    _playerOneColor = Convert.ToInt32(pProp.DefaultValue);
                    _playerOneColorBtn.BackColor = ColorTranslator.FromWin32(_playerOneColor);
                }
            }
		}

	    private void _playerOneColorBtn_Click(object sender, EventArgs e)
	    {
            // Both colour buttons share one ColorDialog, so it opens on the colour picked last
            // rather than on this player's colour.
            DialogResult result = colorDialog1.ShowDialog();
            // On Cancel both the button and the stored colour stay as they were.
            if (result == DialogResult.OK)
            {

                _playerOneColorBtn.BackColor = colorDialog1.Color;
                // Colours are kept as Win32 integers so they round-trip through the string
                // property values read back with ColorTranslator.FromWin32.
                _playerOneColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }

	    }

        private void _playerTwoColorBtn_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {

                _playerTwoColorBtn.BackColor = colorDialog1.Color;
                _playerTwoColor = ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

	    /// <summary>
	    /// Resets only the two colours to the plugin defaults and leaves the player modes as they
	    /// are. A colour whose property is not found is left unchanged.
	    /// </summary>
	    private void button1_Click(object sender, EventArgs e)
	    {
            // The Set flags are left alone, since they only steer loading in SetPluginProperties.
            IPluginProperty pProp = GetPluginProperty("{3834C7C2-8E97-473a-A28A-F28756CEB2AB}");
            if (pProp != null)
            {
                _playerOneColor = Convert.ToInt32(pProp.DefaultValue);
                _playerOneColorBtn.BackColor = ColorTranslator.FromWin32(_playerOneColor);
            }
            

            pProp = GetPluginProperty("{15E8745B-AC1D-4790-B4CF-A7C4CFAA9016}");
            if (pProp != null)
            {
                _playerTwoColor = Convert.ToInt32(pProp.DefaultValue);
                _playerTwoColorBtn.BackColor = ColorTranslator.FromWin32(_playerTwoColor);
            }
	    }

	    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        // Store the mode 1-based so it matches the value SetPluginProperties reads back: index
	        // 0 saves 1, index 1 saves 2.
	        _playerOne = comboBox1.SelectedIndex + 1;
	    }

	    private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
	    {
	        // Mirrors comboBox1_SelectedIndexChanged: index 0 saves 1, index 1 saves 2.
	        _playerTwo = comboBox2.SelectedIndex + 1;
	    }

        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the components container; the base class then
            // disposes the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Applies resource layout to the base-class controls and this class's own controls, and
        /// wires the click and selection handlers. Each SetChildIndex call with 0 moves that
        /// control to the front of the z-order, so the last one moved, label4, ends up on top.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicTacToePluginPropertiesDialog));
            comboBox1 = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            comboBox2 = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            _playerTwoColorBtn = new System.Windows.Forms.Button();
            _playerOneColorBtn = new System.Windows.Forms.Button();
            button1 = new System.Windows.Forms.Button();
            labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.SuspendLayout();
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            // 
            // _applyToAllRB
            // 
            resources.ApplyResources(this._applyToAllRB, "_applyToAllRB");
            // 
            // _applyIndividualRB
            // 
            resources.ApplyResources(this._applyIndividualRB, "_applyIndividualRB");
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox2
            // 
            this.comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox2.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // _playerTwoColorBtn
            // 
            resources.ApplyResources(this._playerTwoColorBtn, "_playerTwoColorBtn");
            this._playerTwoColorBtn.Name = "_playerTwoColorBtn";
            this._playerTwoColorBtn.UseVisualStyleBackColor = true;
            this._playerTwoColorBtn.Click += new System.EventHandler(this._playerTwoColorBtn_Click);
            // 
            // _playerOneColorBtn
            // 
            resources.ApplyResources(this._playerOneColorBtn, "_playerOneColorBtn");
            this._playerOneColorBtn.Name = "_playerOneColorBtn";
            this._playerOneColorBtn.UseVisualStyleBackColor = true;
            this._playerOneColorBtn.Click += new System.EventHandler(this._playerOneColorBtn_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelWithDivider2
            // 
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider2.Gap = 10;
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // TicTacToePluginPropertiesDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label4);
            this.Controls.Add(this._playerOneColorBtn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this._playerTwoColorBtn);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox1);
            this.Name = "TicTacToePluginPropertiesDialog";
            this.Controls.SetChildIndex(this.labelWithDivider1, 0);
            this.Controls.SetChildIndex(this._applyToAllRB, 0);
            this.Controls.SetChildIndex(this._applyIndividualRB, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.comboBox1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.comboBox2, 0);
            this.Controls.SetChildIndex(this.labelWithDivider2, 0);
            this.Controls.SetChildIndex(this._playerTwoColorBtn, 0);
            this.Controls.SetChildIndex(this.labelWithDivider3, 0);
            this.Controls.SetChildIndex(this.button1, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._playerOneColorBtn, 0);
            this.Controls.SetChildIndex(this.label4, 0);
            this.ResumeLayout(false);

        }
	}
}
