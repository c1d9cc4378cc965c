#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Obtedex.EncoreBasic.DataCardUtilitiesViewInterface
{
    /// <summary>
    /// DataCardUtilities screen interface.
    /// </summary>
    public interface IDataCardUtilsView
    {
        /// <summary>
        /// sets Patient ID text 
        /// </summary>
        string PatientID
        {
            get;
            set;
        }

        /// <summary>
        /// Gets and sets Patient GUID
        /// </summary>
        Guid PatientGUID
        {
            get;
            set;
        }

        /// <summary>
        /// sets Patient Name text
        /// </summary>
        string PatientName
        {
            get;
            set;
        }

        /// <summary>
        /// gets if the erase card checkbox is checked
        /// </summary>
        bool EraseCardAfterDownloadChecked
        {
            // Read only. The user sets this choice on the view, and the caller can only query it.
            get; 
        }

        /// <summary>
        /// gets if the return media to the same patient checkbox is checked
        /// </summary>
        bool ReturnCardToSamePatientChecked
        {
            // Read only, like EraseCardAfterDownloadChecked. The user's choice on the view is the
            // only source of this value.
            get;
        }

        /// <summary>
        /// let caller know that there is no longer any operations going on
        /// </summary>
        bool DownloadFinished
        {
            // The caller reads and writes this flag. Setting it to true means no operation is
            // still in progress.
            get;
            set;
        }

        /// <summary>
        /// get or set the success of the download operation
        /// </summary>
        bool DownloadSuccessful
        {
            // This result is kept apart from DownloadFinished, so a download can be finished and
            // still have failed.
            get;
            set;
        }

        /// <summary>
        /// Undocumented flag. Unlike DownloadFinished and DownloadSuccessful, it has no stated
        /// meaning in this contract, so an implementer must store exactly what the caller sets and
        /// add no behaviour of its own.
        /// </summary>
        bool MediaControllerProcessing
        {
            get;
            set;
        }

        #region Download info label

        /// <summary>
        /// get or set the Download info text
        /// </summary>
        string DownloadInfoText
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the Download info forecolor
        /// </summary>
        Color DownloadInfoForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the Download info backcolor
        /// </summary>
        Color DownloadInfoBackColor
        {
            get;
            set;
        }

        #endregion 

        #region Initialize info label

        /// <summary>
        /// gets or sets initialize info text
        /// </summary>
        string InitializeInfoText
        {
            get;
            set;
        }

        /// <summary>
        /// gets or sets initialize info forecolor
        /// </summary>
        Color InitializeInfoForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// gets or sets Initialize info backcolor
        /// </summary>
        Color InitializeInfoBackColor
        {
            get;
            set;
        }

        #endregion 

        /// <summary>
        /// set to false to make the Initialize Information label invisible
        /// </summary>
        bool InfoTextVisible
        {
            // Setting this to false hides the Initialize information label. The setter's comment
            // mentions no other label.
            get;
            set;
        }

        #region WritePrescription info label

        /// <summary>
        /// get or set the writePrescription info text
        /// </summary>
        string WritePrescriptionInfo
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the writePrescription info forecolor
        /// </summary>
        Color WritePrescriptionInfoForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the writePrescription info backcolor
        /// </summary>
        Color WritePrescriptionInfoBackColor
        {
            get;
            set;
        }
        #endregion 
        #region WriteMessages info label

        /// <summary>
        /// get or set the writeMessages info text
        /// </summary>
        string WriteMessagesInfo
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the writeMessages info forecolor
        /// </summary>
        Color WriteMessagesInfoForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the writeMessages info backcolor
        /// </summary>
        Color WriteMessagesInfoBackColor
        {
            get;
            set;
        }

        #endregion


        /// <summary>
        /// Media ID of the selected media
        /// </summary>
        int SelectedMediaID
        {
            // An integer identifier of the selected media. Its valid range is not defined by this
            // interface.
            get;
            set;
        }

        /// <summary>
        /// ID of the selected Reader
        /// </summary>
        int DeviceID
        {
            // Identifies the selected reader. It is a separate value from SelectedMediaID.
            get;
            set;
        }

        #region Assign Patient info label

        /// <summary>
        /// get or set the Assign Patient info text
        /// </summary>
        string AssignPatientInfoText
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the Assign Patient info forecolor
        /// </summary>
        Color AssignPatientInfoForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the Assign Patient info backcolor
        /// </summary>
        Color AssignPatientInfoBackColor
        {
            get;
            set;
        }

        #endregion Assign Patient info label

        #region Erase Media info label

        /// <summary>
        /// get or set the Erase Media info text
        /// </summary>
        string EraseMediaInfoText
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the Erase Media info forecolor
        /// </summary>
        Color EraseMediaInfoForeColor
        {
            get;
            set;
        }

        /// <summary>
        /// get or set the Erase Media info backcolor
        /// </summary>
        Color EraseMediaInfoBackColor
        {
            get;
            set;
        }

        #endregion Erase Media info label


        /// <summary>
        /// gets or sets the current cursor.
        /// </summary>
        Cursor CurrentCursor
        {
            // Lets the caller switch the cursor, for example to a busy cursor, while a card
            // operation runs.
            get;
            set;
        }

        /// <summary>
        ///  Whether or not Delete Prescriptions History has been checked
        /// </summary>
        bool DeletePrescriptionAfterDelivery
        {
            // Read only. It reports whether the user ticked the option to delete prescription
            // history.
            get;
        }

        /// <summary>
        ///  Whether or not Delete Messages History has been checked
        /// </summary>
        bool DeleteMessagesAfterDelivery
        {
            // Read only. It reports whether the user ticked the option to delete message history.
            get;
        }

        // Methods
        /// <summary>
        /// enables the view
        /// </summary>
        /// <param name="enabled">true to enable else false</param>
        void EnableView(bool enabled);

        /// <summary>
        /// Enable single ric card tabs 
        /// </summary>
        /// <param name="enable">true to enable otherwise false</param>
        void EnableSingleRICardTabs(bool enable);

        /// <summary>
        /// Refreshes the patient detail fields
        /// </summary>
        void RefreshPatientDetail();

        /// <summary>
        /// shows warning message
        /// </summary>
        /// <param name="title">title of the message</param>
        /// <param name="message">details of the message</param>
        void ShowWarningMessage(string title, string message);

        /// <summary>
        /// Enables/disables the exit button
        /// </summary>
        /// <param name="enabled">true to enable exit button else false</param>
        void EnableExitButton(bool enabled);

        /// <summary>
        /// Clear all elements in the reader list
        /// </summary>
        void ClearUninitializedReaderList();

        /// <summary>
        /// Add a media reader to the list 
        /// </summary>
        /// <param name="mediaID">Media device ID</param>
        /// <param name="mediaName">Media device name</param>
        void AddReader(int mediaID, string mediaName);

        /// <summary>
        /// Enables/disables the Intialize button, used mainly by the presenter 
        /// in notifying the View to enable/disable the firmware option.
        /// </summary>
        /// <param name="enabled">true to enable Initialize button else false</param>
        void EnableInitializeButton(bool enabled);

        /// <summary>
        /// Returns true only when the user picks Yes. Callers that branch on the answer get false
        /// for No and also for any way the dialog is closed without choosing Yes.
        /// </summary>
        bool ShowWarningYesNo(string title, string message);

        /// <summary>
        /// Shows an error to the user. It returns no result, so the caller cannot tell whether or
        /// how the message was dismissed.
        /// </summary>
        void ShowErrorMessage(string title, string message);
        /// <summary>
        /// Moves the screen to its finishing step. This interface sets no order between this call
        /// and EnableFinishButton, so the implementer should not rely on one coming first.
        /// </summary>
        void SetFinishTab();
        /// <summary>
        /// Enables or disables the finish button, in the same way that EnableExitButton controls
        /// the exit button.
        /// </summary>
        void EnableFinishButton(bool enabled);
        /// <summary>
        /// Shows an informational message. Like ShowErrorMessage it returns no result, so the
        /// caller cannot react to the user's choice.
        /// </summary>
        void ShowInformationMessage(string title, string message);

        /// <summary>
        /// Refresh the view
        /// </summary>
        void RefreshView();
    }
}
