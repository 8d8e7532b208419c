using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.PluginProperties
{
    partial class EMailPluginPropertiesDialog
    {
        private System.ComponentModel.IContainer components = null;

        private int _bgColor;
        private bool _bgcolorSet;
        private bool _bgcolorNoValue;
        private int _foreColor;
        private bool _foreColorSet;
        private bool _foregroundColorNoValue;
        private int _attBackCOlor;
        private bool _attBgColorSet;
        private bool _attBgColorNoValue;
        private int _attForeColor;
        private bool _attFgColorSet;
        private bool _attFgColorNoValue;

        public EMailPluginPropertiesDialog(DisplayDocument dispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(dispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            InitializeComponent();

            // Page properties take precedence over the display's, as in the other plug-ins'
            // property dialogs.
            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                SetPluginProperties(_page);
                _defaultModePage = true;
            }
            else
            {
                SetPluginProperties(_display);
            }
        }

        private System.Windows.Forms.CheckBox _hideReadStatusCheckBox;
        private System.Windows.Forms.RadioButton _displayAsTextRB;
        private System.Windows.Forms.RadioButton _displayStatusAsIconRB;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button _foregroundColorBtn;
        private System.Windows.Forms.CheckBox _applyBGcolorCheckBox;
        private System.Windows.Forms.Button _backgroundColorButton;
        private System.Windows.Forms.CheckBox _applyForeGroundCheckBox;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider4;
        private System.Windows.Forms.CheckBox _attachmentUseFGCheckBox;
        private System.Windows.Forms.Button _attachmentForegroundButton;
        private System.Windows.Forms.Button _attachmentBackgroundButton;
        private System.Windows.Forms.CheckBox _attachmentUseBGCheckBox;
    }
}
