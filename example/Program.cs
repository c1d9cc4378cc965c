/*
 * Builds the utilities screen and fills it through IDataCardUtilsView, as a presenter would. It
 * then shows the screen modally and prints the button result and the user's choices.
 */
#region Namespaces

using System;
using System.Drawing;
using System.Windows.Forms;
using Obtedex.EncoreBasic.DataCardUtilitiesView;
using Obtedex.EncoreBasic.DataCardUtilitiesViewInterface;

#endregion

namespace Example
{
    /// <summary>
    /// Does the host's part: fills the screen, shows it and prints what the user chose.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            DataCardUtilsView form = new DataCardUtilsView();
            IDataCardUtilsView view = form;
            view.PatientID = "P-1001";
            view.PatientName = "Jane Doe";
            view.PatientGUID = Guid.NewGuid();
            view.AddReader(1, "Reader 1");
            view.AddReader(2, "Reader 2");
            view.DownloadInfoText = "Insert a card to download";
            view.DownloadInfoForeColor = Color.White;
            view.DownloadInfoBackColor = Color.DarkBlue;
            // Blocks until Finish gives OK, Exit gives Cancel or the window is closed; the form is
            // only hidden, so its check boxes can still be read below.
            DialogResult result = form.ShowDialog();
            // DeviceID stays 0 unless a reader was selected in the Initialize tab's list.
            Console.WriteLine("Result: {0}; erase card: {1}; return card: {2}; delete prescriptions: {3}; delete messages: {4}; DeviceID: {5}",
                result, view.EraseCardAfterDownloadChecked, view.ReturnCardToSamePatientChecked,
                view.DeletePrescriptionAfterDelivery, view.DeleteMessagesAfterDelivery, view.DeviceID);
        }
    }
}
