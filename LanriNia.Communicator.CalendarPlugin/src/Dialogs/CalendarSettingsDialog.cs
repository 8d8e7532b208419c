/*
 * Settings dialog for the calendar plugin. On Load it fills its controls from the stored
 * reminder-sound path, appointment-picture path and holiday-list culture, and the OK handler
 * writes them back and saves. Holiday choices come from XML file names in a Holidays folder under
 * the program path; the part of each name before the first dot is read as an IETF language tag. A
 * separate button asks for confirmation and then deletes every appointment right away, whatever
 * the dialog's final result.
 */
using System;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.CalendarPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CalendarPlugin.Dialogs
{
    public class CalendarSettingsDialog : LanriNia.Communicator.Utilities.Forms.OKCancleDialog
    {
        /// <summary>
        /// Supplies the program path, the picture browser and the appointment handler, so it must
        /// be set before Load or any button click.
        /// </summary>
        readonly CalendarDocument _calDoc;

        System.ComponentModel.IContainer components;
        System.Windows.Forms.Button _clearSoundFileBtn;
        System.Windows.Forms.Button _selectSoundFileBtn;
        System.Windows.Forms.TextBox _soundFileTextBox;
        LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider2;
        private System.Windows.Forms.TextBox _appointmentPictureTextBox;
        private System.Windows.Forms.Button _selectAppointmentPictureButton;
        private System.Windows.Forms.Button _appointmentPictureClearButton;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider3;
        private System.Windows.Forms.ComboBox _holidayListComboBox;
        private System.Windows.Forms.Button button1;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider labelWithDivider4;


        public CalendarSettingsDialog(CalendarDocument calDoc)
        {
            InitializeComponent();
            _calDoc = calDoc;
        }

        void _clearSoundFileBtn_Click(object sender, EventArgs e)
        {
            _soundFileTextBox.Text = String.Empty;
        }

        void _selectSoundFileBtn_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _soundFileTextBox.Text = openFileDialog1.FileName;
            }
        }

        void _okButton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.AppointmentPicturePath = _appointmentPictureTextBox.Text;
            // Both text boxes are read-only, so their contents come only from the select and clear
            // buttons.
            Properties.Settings.Default.ReminderSoundPath = _soundFileTextBox.Text;

            // The combo box is disabled when the Holidays folder is missing; the empty string then
            // stored means no list was chosen, and Load later maps that to the current culture.
            if (_holidayListComboBox.Enabled && _holidayListComboBox.SelectedItem != null)
            {
                // The IETF tag is stored so that Load can rebuild the same CultureInfo with
                // GetCultureInfoByIetfLanguageTag.
                Properties.Settings.Default.SelectedHolidaysListName = ((CultureInfo) _holidayListComboBox.SelectedItem).IetfLanguageTag;
            }
            else
            {
                Properties.Settings.Default.SelectedHolidaysListName = "";
            }

            // Without Save the new values last only until the application closes.
            Properties.Settings.Default.Save();
        }

        void CalendarSettingsDialog_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.ReminderSoundPath.Length == 0)
            {
                // No sound file specifyed. Use default file.
                _soundFileTextBox.Text = "";
            }
            else
            {
                _soundFileTextBox.Text = Properties.Settings.Default.ReminderSoundPath;
            }

            if (Properties.Settings.Default.AppointmentPicturePath.Length == 0)
            {
                // No picture file specified.
                _appointmentPictureTextBox.Text = "";
            }
            else
            {
                _appointmentPictureTextBox.Text = Properties.Settings.Default.AppointmentPicturePath;
            }


           // special days

           String openedSupplyPath = _calDoc.DisplayDocument.Application.ApplicationPaths.ProgramPath + @"\Holidays";

           // With no Holidays folder the combo box is disabled, so pressing OK clears the stored
           // holiday list name.
           if (Directory.Exists(openedSupplyPath))
           {
               DirectoryInfo theFolder = new DirectoryInfo(openedSupplyPath);
               FileInfo[] fileInfos = theFolder.GetFiles("*.xml");

               foreach (FileInfo fileInfo in fileInfos)
               {
                   String fileName = fileInfo.Name;
                   // Only the first dot counts, so "de-DE.xml" gives "de-DE" and "en-US.old.xml"
                   // gives "en-US"; the *.xml filter ensures a dot is present.
                   int dotIndex = fileName.IndexOf(".");
                   String cultureString = fileName.Substring(0, dotIndex);

                   try
                   {
                       // An unknown tag throws, and it is caught per file, so the error is shown
                       // and the remaining files are still listed.
                       CultureInfo ci = CultureInfo.GetCultureInfoByIetfLanguageTag(cultureString);
                       _holidayListComboBox.Items.Add(ci);
                   }
                   catch (Exception ex)
                   {
                       ExceptionHandler.ShowException(ex);
                   }
               }

               // Select current propper Holidays Language
               String currentSelectedLanguage = Properties.Settings.Default.SelectedHolidaysListName;
               // An empty setting means nothing has been chosen yet.
               if (currentSelectedLanguage.Equals(""))
               {
                   // Try to use the suppliers locale
                   try
                   {
                       CultureInfo ci = CultureInfo.CurrentCulture;
                       // The selection is made by CultureInfo equality against the items added
                       // above, so a culture with no matching file selects nothing.
                       _holidayListComboBox.SelectedItem = ci;
                   }
                   catch (Exception)
                   {
                   }
               }
               else
               {
                   try
                   {
                       CultureInfo ci = CultureInfo.GetCultureInfoByIetfLanguageTag(Properties.Settings.Default.SelectedHolidaysListName);
                       _holidayListComboBox.SelectedItem = ci;
                   }
                   catch (Exception)
                   {
                   }
               }
           }
           else
           {
               _holidayListComboBox.Enabled = false;
           }
        }

        
        

        void _appointmentPictureClearButton_Click(object sender, EventArgs e)
        {
            _appointmentPictureTextBox.Text = "";
        }

        void _selectAppointmentPictureButton_Click(object sender, EventArgs e)
        {
            // An empty result is treated as no choice and leaves the current path in place.
            String picturePath = _calDoc.DisplayDocument.Application.Dialogs.BrowseForPicture();
            if (!picturePath.Equals(""))
            {
                _appointmentPictureTextBox.Text = picturePath;
            }
        }


        void button1_Click(object sender, EventArgs e)
        {
            // Deletion happens at once, not on OK, so cancelling the dialog afterwards does not
            // undo it.
            if (CommunicatorMessageBox.Show(Resources.PluginName, Resources.RemoveAllAppointmentsWarning, VSCommunicatorLib.VsMsgBoxType.vsMsgOKCancel, VSCommunicatorLib.VsMsgBoxIcon.vsMsgQuestion) == VSCommunicatorLib.VsMsgBoxResult.vsMsgOk)
            {
                _calDoc.AppointmentHandler.DeleteAllAppointments();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Resources supply the localized text and layout; this is also where OK is wired to save
        /// the settings and Load is wired to fill the controls.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarSettingsDialog));
            _clearSoundFileBtn = new System.Windows.Forms.Button();
            _selectSoundFileBtn = new System.Windows.Forms.Button();
            _soundFileTextBox = new System.Windows.Forms.TextBox();
            labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            _appointmentPictureTextBox = new System.Windows.Forms.TextBox();
            _selectAppointmentPictureButton = new System.Windows.Forms.Button();
            _appointmentPictureClearButton = new System.Windows.Forms.Button();
            labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            _holidayListComboBox = new System.Windows.Forms.ComboBox();
            button1 = new System.Windows.Forms.Button();
            labelWithDivider4 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            _okButton.Click += _okButton_Click;
            // 
            // _clearSoundFileBtn
            // 
            resources.ApplyResources(_clearSoundFileBtn, "_clearSoundFileBtn");
            _clearSoundFileBtn.Name = "_clearSoundFileBtn";
            _clearSoundFileBtn.UseVisualStyleBackColor = true;
            _clearSoundFileBtn.Click += _clearSoundFileBtn_Click;
            // 
            // _selectSoundFileBtn
            // 
            resources.ApplyResources(_selectSoundFileBtn, "_selectSoundFileBtn");
            _selectSoundFileBtn.Name = "_selectSoundFileBtn";
            _selectSoundFileBtn.UseVisualStyleBackColor = true;
            _selectSoundFileBtn.Click += _selectSoundFileBtn_Click;
            // 
            // _soundFileTextBox
            // 
            resources.ApplyResources(_soundFileTextBox, "_soundFileTextBox");
            _soundFileTextBox.Name = "_soundFileTextBox";
            _soundFileTextBox.ReadOnly = true;
            // 
            // labelWithDivider1
            // 
            labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            labelWithDivider1.Gap = 10;
            resources.ApplyResources(labelWithDivider1, "labelWithDivider1");
            labelWithDivider1.Name = "labelWithDivider1";
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(openFileDialog1, "openFileDialog1");
            // 
            // labelWithDivider2
            // 
            labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            labelWithDivider2.Gap = 10;
            resources.ApplyResources(labelWithDivider2, "labelWithDivider2");
            labelWithDivider2.Name = "labelWithDivider2";
            // 
            // _appointmentPictureTextBox
            // 
            resources.ApplyResources(_appointmentPictureTextBox, "_appointmentPictureTextBox");
            _appointmentPictureTextBox.Name = "_appointmentPictureTextBox";
            _appointmentPictureTextBox.ReadOnly = true;
            // 
            // _selectAppointmentPictureButton
            // 
            resources.ApplyResources(_selectAppointmentPictureButton, "_selectAppointmentPictureButton");
            _selectAppointmentPictureButton.Name = "_selectAppointmentPictureButton";
            _selectAppointmentPictureButton.UseVisualStyleBackColor = true;
            _selectAppointmentPictureButton.Click += _selectAppointmentPictureButton_Click;
            // 
            // _appointmentPictureClearButton
            // 
            resources.ApplyResources(_appointmentPictureClearButton, "_appointmentPictureClearButton");
            _appointmentPictureClearButton.Name = "_appointmentPictureClearButton";
            _appointmentPictureClearButton.UseVisualStyleBackColor = true;
            _appointmentPictureClearButton.Click += _appointmentPictureClearButton_Click;
            // 
            // labelWithDivider3
            // 
            labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            labelWithDivider3.Gap = 10;
            resources.ApplyResources(labelWithDivider3, "labelWithDivider3");
            labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _holidayListComboBox
            // 
            _holidayListComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _holidayListComboBox.FormattingEnabled = true;
            resources.ApplyResources(_holidayListComboBox, "_holidayListComboBox");
            _holidayListComboBox.Name = "_holidayListComboBox";
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // labelWithDivider4
            // 
            labelWithDivider4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            labelWithDivider4.Gap = 10;
            resources.ApplyResources(labelWithDivider4, "labelWithDivider4");
            labelWithDivider4.Name = "labelWithDivider4";
            // 
            // CalendarSettingsDialog
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(labelWithDivider4);
            Controls.Add(button1);
            Controls.Add(_holidayListComboBox);
            Controls.Add(labelWithDivider3);
            Controls.Add(_appointmentPictureTextBox);
            Controls.Add(_selectAppointmentPictureButton);
            Controls.Add(_appointmentPictureClearButton);
            Controls.Add(labelWithDivider2);
            Controls.Add(labelWithDivider1);
            Controls.Add(_soundFileTextBox);
            Controls.Add(_selectSoundFileBtn);
            Controls.Add(_clearSoundFileBtn);
            Name = "CalendarSettingsDialog";
            Load += CalendarSettingsDialog_Load;
            Controls.SetChildIndex(_clearSoundFileBtn, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(_selectSoundFileBtn, 0);
            Controls.SetChildIndex(_soundFileTextBox, 0);
            Controls.SetChildIndex(labelWithDivider1, 0);
            Controls.SetChildIndex(labelWithDivider2, 0);
            Controls.SetChildIndex(_appointmentPictureClearButton, 0);
            Controls.SetChildIndex(_selectAppointmentPictureButton, 0);
            Controls.SetChildIndex(_appointmentPictureTextBox, 0);
            Controls.SetChildIndex(labelWithDivider3, 0);
            Controls.SetChildIndex(_holidayListComboBox, 0);
            Controls.SetChildIndex(button1, 0);
            Controls.SetChildIndex(labelWithDivider4, 0);
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
