namespace LanriNia.Communicator.ImePlugin.PluginProperties
{
    partial class ImeHandlerPluginPropertiesDialog
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>Win32 colour values, and whether each was given or switched off by the providers.</summary>
        private int _bgColor;
        private bool _bgcolorSet;
        private bool _bgcolorNoValue;
        private int _borderColor;
        private bool _borderColorSet;
        private bool _borderColorNoValue;

        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.CheckBox _applyBGColorCheckBox;
        private System.Windows.Forms.Button _backgroundColorButton;
        private System.Windows.Forms.Button _borderColorButton;
        private System.Windows.Forms.CheckBox _applyBorderCheckBox;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.Button _clearCandidatePageBtn;
        private System.Windows.Forms.Button _seletcCandeidatePageBtn;
        private System.Windows.Forms.TextBox _candidatePageTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
