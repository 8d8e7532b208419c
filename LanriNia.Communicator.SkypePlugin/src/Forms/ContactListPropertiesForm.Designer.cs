namespace LanriNia.Communicator.SkypePlugin.Forms
{
    partial class ContactListPropertiesForm
    {
        /// <summary>
        /// Stored for an option that is switched off: the list style then keeps the button's own
        /// value.
        /// </summary>
        private const string DefaultPluginPropertyValue = "-1";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ComboBox _borderThicknessComboBox;
        private System.Windows.Forms.RadioButton _buttonBorderThicnessRB;
        private System.Windows.Forms.RadioButton _customBorderThicknessRB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button _contactListBorderColorButton;
        private System.Windows.Forms.Button _contactListBgColorButton;
        private System.Windows.Forms.CheckBox _contactListBorderCheckBox;
        private System.Windows.Forms.CheckBox _contactListBgCheckBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox _historyPeriodsBorderColorCheckbox;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox _historyPeriodsListBgCheckBox;
        private System.Windows.Forms.Button _historyPeriodsListBgColorButton;
        private System.Windows.Forms.Button _historyPeriodsListBorderColorButton;
        private System.Windows.Forms.RadioButton _historyPeriodsBorderThicknessRB;
        private System.Windows.Forms.RadioButton _historyPeriodsButtonBorderThicnessRB;
        private System.Windows.Forms.ComboBox _historyPeriodsBorderThicknessComboBox;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox6;
    }
}
