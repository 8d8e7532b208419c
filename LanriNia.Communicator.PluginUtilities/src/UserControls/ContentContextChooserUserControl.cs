/*
 * A combo box for picking or typing a content context name, with a warning or info line shown
 * beneath it. PopulateContentContext must be given a provider first; until then, validation and
 * default-name mapping are skipped. Every typed edit or list selection runs OnContextNameChange,
 * which checks the name against the provider's collection. It then either shows a warning and
 * reports the name invalid, or hides the message and reports it valid. For a valid name not yet in
 * the collection, an info message is shown after the timer fires.
 * ContentContextChangedValidityEvent fires only when validity flips.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.UserControls
{
    /// <summary>
    /// Represents combobox with text to chose or write a content context name.
    /// </summary>
    public class ContentContextChooserUserControl : ButtonPropertiesUserControl
    {
        /// <summary>
        /// Null until PopulateContentContext is called; the provider-dependent code returns early
        /// or passes raw text through while it is null.
        /// </summary>
        private IContentContextCollectionProvider _provider;
        /// <summary>
        /// Represents delegate for content context change event.
        /// </summary>
        /// <param name="isValid"> True if context is valid, false otherwise. </param>
        public delegate void ContentContextChangedValidityDelegate(bool isValid);

        public event ContentContextChangedValidityDelegate ContentContextChangedValidityEvent;

        /// <summary>
        /// Holds the single action run on the next timer tick; each InvokeLater call overwrites it.
        /// </summary>
        private MethodInvoker _methodToInvokeLater;
        /// <summary>
        /// Starts true, so a first invalid name raises the event with false, while a first valid
        /// name raises nothing.
        /// </summary>
        private bool _valid = true;

        public ContentContextChooserUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Updates list of available content contexts.
        /// </summary>
        public void PopulateContentContext(bool showDefaultContext, IContentContextCollectionProvider provider)
        {
            // A null provider is still stored, which turns validation off, and the method returns
            // before clearing, so the previous items stay listed.
            _provider = provider;
            if (_provider == null)
            {
                return;
            }

            _contextComboBox.Items.Clear();
            var contextCollection = _provider.ContentContextCollection;
            var count = contextCollection.Count;
            for (var i = 0; i < count; i++)
            {
                var name = ((IContentContext)contextCollection.GetAt(i)).Name;

                var isDefault = contextCollection.IsNameDefault(name);
                // Default contexts are skipped unless showDefaultContext is set, so combo box
                // indexes need not match collection indexes.
                if (!isDefault || showDefaultContext)
                {
                    _contextComboBox.Items.Add(name);
                }
            }
        }

        private void ContentContextChooserUserControlLoad(object sender, System.EventArgs e)
        {
            // Validates the initial text once on load; this does nothing if no provider has been
            // set yet.
            OnContextNameChange();
        }

        /// <summary>
        /// Represents string with name of selected content context or empty string if nothing is selected or selected context is default.
        /// </summary>
        public string SelectedContentContextName
        {
            get
            {
                var name = _contextComboBox.Text;
                // Any name the collection treats as default is reported as empty, so callers store
                // an empty string for the default context.
                if (_provider != null && _provider.ContentContextCollection.IsNameDefault(name))
                {
                    name = string.Empty;
                }
                return name;
            }
            set
            {
                var displayedName = value;
                if (_provider != null)
                {
                    var contextCollection = _provider.ContentContextCollection;
                    // The reverse of the getter: a value the collection treats as default is
                    // displayed as the default context's own name.
                    displayedName = contextCollection.IsNameDefault(value) ? ((IContentContext)contextCollection.Default).Name : value;
                }
                _contextComboBox.Text = displayedName;
            }
        }

        /// <summary>
        /// Represents index of selected content context.
        /// </summary>
        public int SelectedContentContextIndex
        {
            get
            {
                return _contextComboBox.SelectedIndex;
            }
            set
            {
                // Values at or past the item count are ignored silently instead of throwing.
                if (value < _contextComboBox.Items.Count)
                {
                    _contextComboBox.SelectedIndex = value;
                }
            }
        }

        private void ContextComboBoxTextUpdate(object sender, System.EventArgs e)
        {
            // TextUpdate covers typing, and SelectedIndexChanged covers picking from the list;
            // both run the same validation.
            OnContextNameChange();
        }

        #region Display messages

        private void OnContextNameChange()
        {
            if (_provider == null)
            {
                return;
            }
            var contextCollection = _provider.ContentContextCollection;

            // Stops any pending delayed message first, so info meant for an earlier name cannot
            // appear after the text has changed.
            _invokeLaterTimer.Stop();

            var name = _contextComboBox.Text;
            // Format validity is checked before reservation; a reserved name is accepted only when
            // it is also the default name.
            if (!contextCollection.IsNameValid(name))
            {
                ShowMessageLabel(Resources.InvalidContextNameWarning, Resources.Warning);
                NotifyContextNameValidityChanged(false);
                return;
            }
            if (contextCollection.IsNameReserved(name) && !contextCollection.IsNameDefault(name))
            {
                ShowMessageLabel(Resources.ReservedContextNameWarning, Resources.Warning);
                NotifyContextNameValidityChanged(false);
                return;
            }
            HideMessageLabel();
            NotifyContextNameValidityChanged(true);
            if (!contextCollection.HasByName(name))
            {
                // Delayed by the 750 ms timer interval; each further edit stops the timer and
                // re-runs validation, so the info appears only after typing pauses.
                InvokeLater(() => ShowMessageLabel(Resources.NewContextNameWarning, Resources.Info));
            }
        }

        private void InvokeLater(MethodInvoker methodToInvokeLater)
        {
            _methodToInvokeLater = methodToInvokeLater;
            _invokeLaterTimer.Start();
        }

        /// <summary>
        /// Serves both warnings and info messages by swapping the icon.
        /// </summary>
        private void ShowMessageLabel(string message, System.Drawing.Image icon)
        {
            _warningLabel.Text = message;
            _warningPictureBox.Image = icon;
            _warningLabel.Visible = true;
            _warningPictureBox.Visible = true;
        }

        private void HideMessageLabel()
        {
            _warningLabel.Visible = false;
            _warningPictureBox.Visible = false;
        }

        private void NotifyContextNameValidityChanged(bool isValid)
        {
            // Suppresses repeat notifications, so listeners see only transitions between valid and
            // invalid.
            if (_valid != isValid)
            {
                _valid = isValid;
                if (ContentContextChangedValidityEvent != null)
                {
                    ContentContextChangedValidityEvent(_valid);
                }
            }
        }

        #endregion

        private void OnTimedEvent(object source, System.EventArgs e)
        {
            // Stopped before the action runs, so each InvokeLater call leads to at most one
            // execution.
            _invokeLaterTimer.Stop();
            _methodToInvokeLater();
        }

        private void OnEnabledChanged(object sender, System.EventArgs e)
        {
            // Disabling clears the text, cancels pending messages and hides the label, but leaves
            // _valid at its last value without notifying.
            if (!Enabled)
            {
                _invokeLaterTimer.Stop();
                _contextComboBox.Text = string.Empty;
                HideMessageLabel();
            }
        }

        private void ContextComboBoxSelectedIndexChanged(object sender, System.EventArgs e)
        {
            OnContextNameChange();
        }

        private void WarningLabelMouseHover(object sender, System.EventArgs e)
        {
            if (_warningLabel.Visible)
            {
                // Shows the full message as a tooltip, because the label's fixed 180-pixel width
                // may clip it.
                _warningToolTip.Show(_warningLabel.Text, _warningLabel);
            }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ComboBox _contextComboBox;
        private Label _warningLabel;
        private PictureBox _warningPictureBox;
        private Timer _invokeLaterTimer;
        private ToolTip _warningToolTip;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._contextComboBox = new System.Windows.Forms.ComboBox();
            this._warningLabel = new System.Windows.Forms.Label();
            this._warningPictureBox = new System.Windows.Forms.PictureBox();
            this._invokeLaterTimer = new System.Windows.Forms.Timer(this.components);
            this._warningToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this._warningPictureBox)).BeginInit();
            this.SuspendLayout();
            //
            // _contextComboBox
            //
            this._contextComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._contextComboBox.FormattingEnabled = true;
            this._contextComboBox.Location = new System.Drawing.Point(0, 1);
            this._contextComboBox.Name = "_contextComboBox";
            this._contextComboBox.Size = new System.Drawing.Size(203, 21);
            this._contextComboBox.TabIndex = 0;
            this._contextComboBox.SelectedIndexChanged += new System.EventHandler(this.ContextComboBoxSelectedIndexChanged);
            this._contextComboBox.TextUpdate += new System.EventHandler(this.ContextComboBoxTextUpdate);
            //
            // _warningLabel
            //
            this._warningLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._warningLabel.Location = new System.Drawing.Point(22, 30);
            this._warningLabel.Name = "_warningLabel";
            this._warningLabel.Size = new System.Drawing.Size(180, 15);
            this._warningLabel.TabIndex = 1;
            this._warningLabel.Text = "-";
            this._warningLabel.Visible = false;
            this._warningLabel.MouseHover += new System.EventHandler(this.WarningLabelMouseHover);
            //
            // _warningPictureBox
            //
            this._warningPictureBox.Image = Resources.Warning;
            this._warningPictureBox.Location = new System.Drawing.Point(1, 27);
            this._warningPictureBox.Name = "_warningPictureBox";
            this._warningPictureBox.Size = new System.Drawing.Size(18, 18);
            this._warningPictureBox.TabIndex = 2;
            this._warningPictureBox.TabStop = false;
            this._warningPictureBox.Visible = false;
            //
            // _invokeLaterTimer
            //
            this._invokeLaterTimer.Interval = 750;
            this._invokeLaterTimer.Tick += new System.EventHandler(this.OnTimedEvent);
            //
            // ContentContextChooserUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._contextComboBox);
            this.Controls.Add(this._warningPictureBox);
            this.Controls.Add(this._warningLabel);
            this.Name = "ContentContextChooserUserControl";
            this.Size = new System.Drawing.Size(203, 52);
            this.Load += new System.EventHandler(this.ContentContextChooserUserControlLoad);
            this.EnabledChanged += new System.EventHandler(this.OnEnabledChanged);
            ((System.ComponentModel.ISupportInitialize)(this._warningPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
