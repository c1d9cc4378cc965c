/*
 * Implements IDataCardUtilsView as a WinForms dialog whose controls are all built in code: a
 * patient strip at the top, seven tabs in the middle and an Exit button at the bottom. A presenter
 * writes text and colours into the per-tab info labels, enables or disables parts of the screen
 * and fills the reader list. It reads back the four check boxes and the DeviceID that a list
 * selection sets. Most members forward straight to one control, so the controls hold the state,
 * apart from a few auto-properties and the InfoTextVisible flag. Field initializers create every
 * control before the constructor body arranges them.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obtedex.EncoreBasic.DataCardUtilitiesViewInterface;

#endregion

namespace Obtedex.EncoreBasic.DataCardUtilitiesView
{
    /// <summary>
    /// DataCardUtilities screen, driven by a presenter through IDataCardUtilsView.
    /// </summary>
    public class DataCardUtilsView : Form, IDataCardUtilsView
    {
        #region Controls

        /// <summary>
        /// Docks to the top and sizes itself to the two patient labels.
        /// </summary>
        private readonly FlowLayoutPanel patientPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label patientIDLabel = NewLabel();
        private readonly Label patientNameLabel = NewLabel();
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly CheckBox eraseCardCheckBox = new CheckBox { Text = "Erase card after download", AutoSize = true };
        private readonly CheckBox returnCardCheckBox = new CheckBox { Text = "Return card to same patient", AutoSize = true };
        private readonly CheckBox deletePrescriptionCheckBox = new CheckBox { Text = "Delete prescription history after delivery", AutoSize = true };
        private readonly CheckBox deleteMessagesCheckBox = new CheckBox { Text = "Delete messages history after delivery", AutoSize = true };
        /// <summary>
        /// DisplayMember "Value" shows each KeyValuePair's name, while its Key is what the
        /// selection handler copies into DeviceID.
        /// </summary>
        private readonly ListBox readerList = new ListBox { DisplayMember = "Value", Width = 300 };
        private readonly Button initializeButton = new Button { Text = "Initialize" };
        /// <summary>
        /// A button's DialogResult makes a click close a form shown with ShowDialog and return that
        /// value: OK for Finish, Cancel for Exit.
        /// </summary>
        private readonly Button finishButton = new Button { Text = "Finish", DialogResult = DialogResult.OK };
        private readonly Button exitButton = new Button { Text = "Exit", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
        private readonly Label downloadInfoLabel = NewLabel();
        private readonly Label initializeInfoLabel = NewLabel();
        private readonly Label writePrescriptionInfoLabel = NewLabel();
        private readonly Label writeMessagesInfoLabel = NewLabel();
        private readonly Label assignPatientInfoLabel = NewLabel();
        private readonly Label eraseMediaInfoLabel = NewLabel();
        /// <summary>
        /// The five pages EnableSingleRICardTabs toggles; Initialize and Finish are left out, so
        /// they keep their state whatever is passed.
        /// </summary>
        private readonly TabPage[] singleCardTabs;
        private readonly TabPage finishTab;

        #endregion

        #region Kept values

        /// <summary>
        /// Starts true, like a new label's Visible; the InfoTextVisible getter reads this field,
        /// not the label.
        /// </summary>
        private bool infoTextVisible = true;

        /// <summary>
        /// The presenter stores and reads these values; nothing in this class reads them, and only
        /// DeviceID is also written here, by the reader list's selection handler.
        /// </summary>
        public Guid PatientGUID { get; set; }
        public bool DownloadFinished { get; set; }
        public bool DownloadSuccessful { get; set; }
        public bool MediaControllerProcessing { get; set; }
        public int SelectedMediaID { get; set; }
        public int DeviceID { get; set; }

        #endregion

        /// <summary>
        /// Builds the screen: patient details, the seven tabs and the Exit button.
        /// </summary>
        public DataCardUtilsView()
        {
            Text = "Data Card Utilities";
            ClientSize = new Size(640, 300);
            patientPanel.Controls.AddRange(new Control[] { patientIDLabel, patientNameLabel });
            // The tabs appear in the order of the AddTab calls; only the pages needed later are
            // kept in locals.
            TabPage download = AddTab("Download", eraseCardCheckBox, returnCardCheckBox, downloadInfoLabel);
            AddTab("Initialize", readerList, initializeButton, initializeInfoLabel);
            TabPage writePrescription = AddTab("Write Prescription", deletePrescriptionCheckBox, writePrescriptionInfoLabel);
            TabPage writeMessages = AddTab("Write Messages", deleteMessagesCheckBox, writeMessagesInfoLabel);
            TabPage assignPatient = AddTab("Assign Patient", assignPatientInfoLabel);
            TabPage eraseMedia = AddTab("Erase Media", eraseMediaInfoLabel);
            finishTab = AddTab("Finish", finishButton);
            singleCardTabs = new[] { download, writePrescription, writeMessages, assignPatient, eraseMedia };
            readerList.SelectedIndexChanged += delegate
            {
                // SelectedItem is null when the selection is cleared, for example by Items.Clear;
                // DeviceID then keeps its last value and is not reset.
                if (readerList.SelectedItem != null)
                {
                    // AddReader adds every item as a KeyValuePair<int, string>, so this unboxing
                    // cast holds for anything it added.
                    DeviceID = ((KeyValuePair<int, string>)readerList.SelectedItem).Key;
                }
            };
            // WinForms docks controls from the back of the z-order forward, so tabs, added first
            // and therefore frontmost, is docked last and fills the space the top panel and bottom
            // button leave.
            Controls.AddRange(new Control[] { tabs, patientPanel, exitButton });
        }

        #region Layout helpers

        private static Label NewLabel()
        {
            return new Label { AutoSize = true };
        }

        /// <summary>
        /// Each page holds one top-down FlowLayoutPanel, so its controls stack in the order passed;
        /// the page is returned so the caller can keep a reference.
        /// </summary>
        private TabPage AddTab(string text, params Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(controls);
            TabPage page = new TabPage(text);
            page.Controls.Add(panel);
            tabs.TabPages.Add(page);
            return page;
        }

        #endregion

        #region Patient details

        public string PatientID
        {
            get { return patientIDLabel.Text; }
            set { patientIDLabel.Text = value; }
        }

        public string PatientName
        {
            get { return patientNameLabel.Text; }
            set { patientNameLabel.Text = value; }
        }

        /// <summary>
        /// Repaints just the patient strip at once, rather than waiting for the next paint message.
        /// </summary>
        public void RefreshPatientDetail()
        {
            patientPanel.Refresh();
        }

        #endregion

        #region User's choices

        /// <summary>
        /// These four are read-only and report each box's current state, so they can be read during
        /// the dialog or after it closes.
        /// </summary>
        public bool EraseCardAfterDownloadChecked
        {
            get { return eraseCardCheckBox.Checked; }
        }

        public bool ReturnCardToSamePatientChecked
        {
            get { return returnCardCheckBox.Checked; }
        }

        public bool DeletePrescriptionAfterDelivery
        {
            get { return deletePrescriptionCheckBox.Checked; }
        }

        public bool DeleteMessagesAfterDelivery
        {
            get { return deleteMessagesCheckBox.Checked; }
        }

        #endregion

        #region Info labels

        public string DownloadInfoText
        {
            get { return downloadInfoLabel.Text; }
            set { downloadInfoLabel.Text = value; }
        }

        public Color DownloadInfoForeColor
        {
            get { return downloadInfoLabel.ForeColor; }
            set { downloadInfoLabel.ForeColor = value; }
        }

        public Color DownloadInfoBackColor
        {
            get { return downloadInfoLabel.BackColor; }
            set { downloadInfoLabel.BackColor = value; }
        }

        public string InitializeInfoText
        {
            get { return initializeInfoLabel.Text; }
            set { initializeInfoLabel.Text = value; }
        }

        public Color InitializeInfoForeColor
        {
            get { return initializeInfoLabel.ForeColor; }
            set { initializeInfoLabel.ForeColor = value; }
        }

        public Color InitializeInfoBackColor
        {
            get { return initializeInfoLabel.BackColor; }
            set { initializeInfoLabel.BackColor = value; }
        }

        public bool InfoTextVisible
        {
            get { return infoTextVisible; }
            // The chained assignment sets the field and the Initialize label together. Only that
            // label hides. The getter returns the field because a label's Visible reads false
            // while its tab or the form isn't shown.
            set { initializeInfoLabel.Visible = infoTextVisible = value; }
        }

        /// <summary>
        /// The prescription and messages text properties end in Info rather than InfoText, unlike
        /// the other four.
        /// </summary>
        public string WritePrescriptionInfo
        {
            get { return writePrescriptionInfoLabel.Text; }
            set { writePrescriptionInfoLabel.Text = value; }
        }

        public Color WritePrescriptionInfoForeColor
        {
            get { return writePrescriptionInfoLabel.ForeColor; }
            set { writePrescriptionInfoLabel.ForeColor = value; }
        }

        public Color WritePrescriptionInfoBackColor
        {
            get { return writePrescriptionInfoLabel.BackColor; }
            set { writePrescriptionInfoLabel.BackColor = value; }
        }

        public string WriteMessagesInfo
        {
            get { return writeMessagesInfoLabel.Text; }
            set { writeMessagesInfoLabel.Text = value; }
        }

        public Color WriteMessagesInfoForeColor
        {
            get { return writeMessagesInfoLabel.ForeColor; }
            set { writeMessagesInfoLabel.ForeColor = value; }
        }

        public Color WriteMessagesInfoBackColor
        {
            get { return writeMessagesInfoLabel.BackColor; }
            set { writeMessagesInfoLabel.BackColor = value; }
        }

        public string AssignPatientInfoText
        {
            get { return assignPatientInfoLabel.Text; }
            set { assignPatientInfoLabel.Text = value; }
        }

        public Color AssignPatientInfoForeColor
        {
            get { return assignPatientInfoLabel.ForeColor; }
            set { assignPatientInfoLabel.ForeColor = value; }
        }

        public Color AssignPatientInfoBackColor
        {
            get { return assignPatientInfoLabel.BackColor; }
            set { assignPatientInfoLabel.BackColor = value; }
        }

        public string EraseMediaInfoText
        {
            get { return eraseMediaInfoLabel.Text; }
            set { eraseMediaInfoLabel.Text = value; }
        }

        public Color EraseMediaInfoForeColor
        {
            get { return eraseMediaInfoLabel.ForeColor; }
            set { eraseMediaInfoLabel.ForeColor = value; }
        }

        public Color EraseMediaInfoBackColor
        {
            get { return eraseMediaInfoLabel.BackColor; }
            set { eraseMediaInfoLabel.BackColor = value; }
        }

        #endregion

        #region Screen state

        public Cursor CurrentCursor
        {
            get { return Cursor; }
            set { Cursor = value; }
        }

        /// <summary>
        /// Disabling the form also disables every child control, Exit included, until
        /// EnableView(true) is called.
        /// </summary>
        public void EnableView(bool enabled)
        {
            Enabled = enabled;
        }

        public void EnableSingleRICardTabs(bool enable)
        {
            foreach (TabPage page in singleCardTabs)
            {
                page.Enabled = enable;
            }
        }

        public void EnableExitButton(bool enabled)
        {
            exitButton.Enabled = enabled;
        }

        public void EnableInitializeButton(bool enabled)
        {
            initializeButton.Enabled = enabled;
        }

        public void EnableFinishButton(bool enabled)
        {
            finishButton.Enabled = enabled;
        }

        /// <summary>
        /// Only changes the selected page; the Finish button's Enabled state is left as it was.
        /// </summary>
        public void SetFinishTab()
        {
            tabs.SelectedTab = finishTab;
        }

        public void RefreshView()
        {
            Refresh();
        }

        #endregion

        #region Reader list

        /// <summary>
        /// Removes every reader; DeviceID keeps whatever was last selected.
        /// </summary>
        public void ClearUninitializedReaderList()
        {
            readerList.Items.Clear();
        }

        /// <summary>
        /// IDs are not checked for duplicates, so two readers can share one Key.
        /// </summary>
        public void AddReader(int mediaID, string mediaName)
        {
            readerList.Items.Add(new KeyValuePair<int, string>(mediaID, mediaName));
        }

        #endregion

        #region Messages

        public void ShowWarningMessage(string title, string message)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Only a Yes answer gives true.
        /// </summary>
        public bool ShowWarningYesNo(string title, string message)
        {
            return MessageBox.Show(this, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        public void ShowErrorMessage(string title, string message)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ShowInformationMessage(string title, string message)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
