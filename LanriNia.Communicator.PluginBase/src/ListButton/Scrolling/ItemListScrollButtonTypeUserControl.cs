/*
 * A setup control for scroll button types that edits the list id, the scroll direction and an
 * optional associated button index. The list selector is passed in and hosted inside a panel.
 * GetProperties and SetProperties convert between the controls and a TProp container. The user
 * sees the index counted from 1, but it is stored counted from 0, and it is stored as null when
 * the association box is unchecked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
	public class ItemListScrollButtonTypeUserControl<TProp, TId> : PropertyContainerUserControl<TProp>
		where TProp : ItemListScrollPropertyContainer<TId>, new()
	{
		private readonly ItemListIdControl<TId> _idControl;

		public ItemListScrollButtonTypeUserControl(ItemListIdControl<TId> idControl)
		{
			_idControl = idControl;

			InitializeComponent();

			// Must come after InitializeComponent, because the host panel is created there.
			_idControlHostPanel.Controls.Add(_idControl);
		}

		public override TProp GetProperties()
		{
			// Direction is Down only when the down radio is checked, otherwise Up. Example: with
			// the box checked and 3 in the spinner, AssociatedButtonIndex is 2; with the box
			// unchecked it is null whatever the spinner shows.
			var properties = new TProp
							 {
								 ListId = _idControl.GetListId(),
								 ScrollDirection =
									 (_scrollDownRadioButton.Checked ? ScrollDirection.Down : ScrollDirection.Up),
								 AssociatedButtonIndex = _checkBoxAssociateWithListItemButton.Checked
															 ? (int) _textAssociatedButtonIndex.Value - 1
															 : (int?) null
							 };
			return properties;
		}

		public override void SetProperties(TProp properties)
		{
			_idControl.SetListId(properties.ListId);
			_scrollDownRadioButton.Checked = properties.ScrollDirection == ScrollDirection.Down;
			_checkBoxAssociateWithListItemButton.Checked = properties.AssociatedButtonIndex.HasValue;
			// A null index unchecks the box and resets the spinner to 1, its minimum; a stored
			// index of 2 shows as 3.
			_textAssociatedButtonIndex.Value = (properties.AssociatedButtonIndex ?? 0) + 1;
		}

		private void CheckBoxAssociateWithListItemButtonCheckedChanged(object sender, EventArgs e)
		{
			// The spinner can be edited only while association is turned on.
			_textAssociatedButtonIndex.Enabled = _checkBoxAssociateWithListItemButton.Checked;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var componentResourceManager = new CustomComponentResourceManager(typeof(ItemListScrollButtonTypeUserControl<TProp, TId>), "ItemListScrollButtonTypeUserControl");
			this._scrollDownRadioButton = new System.Windows.Forms.RadioButton();
			this._scrollUpRadioButton = new System.Windows.Forms.RadioButton();
			this._checkBoxAssociateWithListItemButton = new System.Windows.Forms.CheckBox();
			this._textAssociatedButtonIndex = new System.Windows.Forms.NumericUpDown();
			this._idControlHostPanel = new System.Windows.Forms.Panel();
			this._labelScrollDirection = new System.Windows.Forms.Label();
			((ISupportInitialize)(this._textAssociatedButtonIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// _scrollDownRadioButton
			// 
			componentResourceManager.ApplyResources(this._scrollDownRadioButton, "_scrollDownRadioButton");
			this._scrollDownRadioButton.Name = "_scrollDownRadioButton";
			this._scrollDownRadioButton.TabStop = true;
			this._scrollDownRadioButton.UseVisualStyleBackColor = true;
			// 
			// _scrollUpRadioButton
			// 
			componentResourceManager.ApplyResources(this._scrollUpRadioButton, "_scrollUpRadioButton");
			this._scrollUpRadioButton.Name = "_scrollUpRadioButton";
			this._scrollUpRadioButton.UseVisualStyleBackColor = true;
			this._scrollUpRadioButton.Checked = true;
			// 
			// _checkBoxAssociateWithListItemButton
			// 
			componentResourceManager.ApplyResources(this._checkBoxAssociateWithListItemButton, "_checkBoxAssociateWithListItemButton");
			this._checkBoxAssociateWithListItemButton.Name = "_checkBoxAssociateWithListItemButton";
			this._checkBoxAssociateWithListItemButton.UseVisualStyleBackColor = true;
			this._checkBoxAssociateWithListItemButton.CheckedChanged += new System.EventHandler(this.CheckBoxAssociateWithListItemButtonCheckedChanged);
			// 
			// _textAssociatedButtonIndex
			// 
			componentResourceManager.ApplyResources(this._textAssociatedButtonIndex, "_textAssociatedButtonIndex");
			this._textAssociatedButtonIndex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._textAssociatedButtonIndex.Name = "_textAssociatedButtonIndex";
			this._textAssociatedButtonIndex.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// _idControlHostPanel
			// 
			componentResourceManager.ApplyResources(this._idControlHostPanel, "_idControlHostPanel");
			this._idControlHostPanel.Name = "_idControlHostPanel";
			// 
			// _labelScrollDirection
			// 
			componentResourceManager.ApplyResources(this._labelScrollDirection, "_labelScrollDirection");
			this._labelScrollDirection.Name = "_labelScrollDirection";
			// 
			// ItemListScrollButtonTypeUserControl
			// 
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._labelScrollDirection);
			this.Controls.Add(this._idControlHostPanel);
			this.Controls.Add(this._textAssociatedButtonIndex);
			this.Controls.Add(this._checkBoxAssociateWithListItemButton);
			this.Controls.Add(this._scrollDownRadioButton);
			this.Controls.Add(this._scrollUpRadioButton);
			this.Name = "ItemListScrollButtonTypeUserControl";
			((System.ComponentModel.ISupportInitialize)(this._textAssociatedButtonIndex)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private RadioButton _scrollDownRadioButton;
		private RadioButton _scrollUpRadioButton;
		private CheckBox _checkBoxAssociateWithListItemButton;
		private NumericUpDown _textAssociatedButtonIndex;
		private Panel _idControlHostPanel;
		private Label _labelScrollDirection;
	}

	// Allows an explicit resource base name, since the generic type's name doesn't match the resource name.
	internal class CustomComponentResourceManager : System.ComponentModel.ComponentResourceManager
	{
		public CustomComponentResourceManager(Type type, string resourceName)
			: base(type)
		{
			// Resources are then looked up under the given name instead of the base name
			// ComponentResourceManager derives from the type.
			BaseNameField = resourceName;
		}
	}
}
