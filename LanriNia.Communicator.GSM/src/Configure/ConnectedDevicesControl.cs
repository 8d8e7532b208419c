/*
 * Shows a ConnectedDevicesCollection as a details list with one row per port and keeps the list's
 * selection in step with the collection's SelectedPort. Assigning ConnectedDevices or calling
 * UpdateContent rebuilds the rows from the collection. A click writes the new port back into the
 * collection, refreshes the rows and raises SelectionChanged. The event fires only when the
 * selected port changes, whichever side changed it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.Configure
{
	/// <summary>
	/// List of the connected devices.
	/// </summary>
	public class ConnectedDevicesControl : System.Windows.Forms.UserControl
	{
		public delegate void SelectionChangedHandler();
        [Description("Fires when the selected item in the list changes.")] [Category("Custom")] 
		public event SelectionChangedHandler SelectionChanged;
        /// <summary>
        /// Never null, because the setter replaces a null assignment with an empty collection.
        /// </summary>
        private ConnectedDevicesCollection _connectedDevices = new ConnectedDevicesCollection();

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ListView _devicesList;
		private System.Windows.Forms.ColumnHeader port;
		private System.Windows.Forms.ColumnHeader model;
		private System.Windows.Forms.ColumnHeader manufacturer;
		private System.Windows.Forms.ColumnHeader imei;
		private System.Windows.Forms.ColumnHeader userIdentification;

		public ConnectedDevicesCollection ConnectedDevices
		{
			get{ return _connectedDevices;}
			set
			{
				// Read before the swap so the new collection's selection can be compared with the
				// old one.
				int oldSelectedPort = _connectedDevices.SelectedPort;
				
				if( value == null )
				{
					_connectedDevices = new ConnectedDevicesCollection();
				}
				else
				{
					_connectedDevices = value;
				}

                // Rows are refreshed before the event fires, so handlers see a list that already
                // matches the new collection.
                UpdateContent();

				if( _connectedDevices.SelectedPort != oldSelectedPort )
				{
					if( SelectionChanged != null )
					{
						SelectionChanged();
					}
				}
			}
		}

        /// <summary>
        /// Works in two passes: it first drops rows whose port the collection no longer holds, then
        /// adds or updates one row per device. Rows that survive are reused rather than recreated.
        /// </summary>
        public void UpdateContent()
        {
            //Remove devices that are no longer connected
            for (int i = _devicesList.Items.Count - 1; i >= 0; i--)
            {
                // The loop walks backwards so RemoveAt does not shift rows that are still to be
                // checked.
                try
                {
                    ConnectedDeviceInformation by_information =
                        (ConnectedDeviceInformation)_devicesList.Items[i].Tag;

                    if (!_connectedDevices.ContainsInformation(by_information.Port))
                    {
                        _devicesList.Items.RemoveAt(i);
                    }
                }
                catch (InvalidCastException)
                {
                    // A row whose Tag is not a ConnectedDeviceInformation cannot be matched to a
                    // port, so it is dropped as well.
                    _devicesList.Items.RemoveAt(i);
                }
            }

            //Add connected devices or update the connected ones
            foreach (ConnectedDeviceInformation by_information in _connectedDevices)
            {
                ListViewItem item;

                // Rows are keyed by the port number as text, so port 3 has the key "3" and shows
                // "Com3".
                if (!_devicesList.Items.ContainsKey(by_information.Port.ToString()))
                {
                    item = _devicesList.Items.Add(by_information.Port.ToString(),
                        string.Format("Com{0}", by_information.Port), "");

                    // Four empty sub-items create slots 1 to 4, which are written below; slot 0 is
                    // the item's own text.
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                    item.SubItems.Add("");
                }
                else
                {
                    int index = _devicesList.Items.IndexOfKey(by_information.Port.ToString());
                    item = _devicesList.Items[index];
                }

                Color font_color;

                if (by_information.AvailableAtLastProbe)
                {
                    font_color = Color.FromKnownColor(KnownColor.WindowText);
                }
                else
                {
                    font_color = Color.FromKnownColor(KnownColor.GrayText);
                }

                item.Tag = by_information;
                item.ForeColor = font_color;

                item.SubItems[0].Text = string.Format("Com{0}", by_information.Port);
                item.SubItems[1].Text = by_information.Model;
                item.SubItems[2].Text = by_information.Manufacturer;
                item.SubItems[3].Text = by_information.IMEINumber;
                item.SubItems[4].Text = by_information.SubscriberIdentity;

                // Only the row for SelectedPort stays selected. If this raises
                // SelectedIndexChanged, the handler finds the port unchanged and does nothing.
                if (((ConnectedDeviceInformation)item.Tag).Port == _connectedDevices.SelectedPort)
                {
                    item.Selected = true;
                }
                else if (item.Selected)
                {
                    item.Selected = false;
                }
            }
        }

		public ConnectedDevicesControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		#region Event Handlers
		#region User Controls

			private void ConnectedDevicesControl_Load(object sender, System.EventArgs e)
			{
			}
			private void _devicesList_Resize(object sender, System.EventArgs e)
			{
				try
				{
					// Keeps the list filling the whole control, and any failure while resizing is
					// ignored.
					_devicesList.Size = this.Size;
				}
				catch(Exception){}
			}
			private void _devicesList_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				try
				{
					if( _devicesList.SelectedItems.Count > 0 )
					{
						int newSelectedPort = 
							((ConnectedDeviceInformation)_devicesList.SelectedItems[0].Tag).Port;

						// A click on the port that is already selected is ignored. This also stops
						// selections made by UpdateContent from feeding back into this handler.
						if( newSelectedPort != _connectedDevices.SelectedPort )
						{
							_connectedDevices.SelectedPort = newSelectedPort;
							// The rows are refreshed before listeners are told. Exceptions here,
							// including those thrown by SelectionChanged handlers, are swallowed.
							UpdateContent();

							if( SelectionChanged != null )
							{
								SelectionChanged();
							}
						}
					}
				}
				catch(Exception){}
			}

			#endregion
			
		#endregion
			
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				
			}
			
			base.Dispose( disposing );
		}
			
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectedDevicesControl));
            this._devicesList = new System.Windows.Forms.ListView();
            this.port = new System.Windows.Forms.ColumnHeader();
            this.model = new System.Windows.Forms.ColumnHeader();
            this.manufacturer = new System.Windows.Forms.ColumnHeader();
            this.imei = new System.Windows.Forms.ColumnHeader();
            this.userIdentification = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // _devicesList
            // 
            resources.ApplyResources(this._devicesList, "_devicesList");
            this._devicesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.port,
            this.model,
            this.manufacturer,
            this.imei,
            this.userIdentification});
            this._devicesList.FullRowSelect = true;
            this._devicesList.MultiSelect = false;
            this._devicesList.Name = "_devicesList";
            this._devicesList.UseCompatibleStateImageBehavior = false;
            this._devicesList.View = System.Windows.Forms.View.Details;
            this._devicesList.SelectedIndexChanged += new System.EventHandler(this._devicesList_SelectedIndexChanged);
            this._devicesList.Resize += new System.EventHandler(this._devicesList_Resize);
            // 
            // port
            // 
            resources.ApplyResources(this.port, "port");
            // 
            // model
            // 
            resources.ApplyResources(this.model, "model");
            // 
            // manufacturer
            // 
            resources.ApplyResources(this.manufacturer, "manufacturer");
            // 
            // imei
            // 
            resources.ApplyResources(this.imei, "imei");
            // 
            // userIdentification
            // 
            resources.ApplyResources(this.userIdentification, "userIdentification");
            // 
            // ConnectedDevicesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._devicesList);
            this.Name = "ConnectedDevicesControl";
            this.Load += new System.EventHandler(this.ConnectedDevicesControl_Load);
            this.Resize += new System.EventHandler(this.ConnectedDevicesControl_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
