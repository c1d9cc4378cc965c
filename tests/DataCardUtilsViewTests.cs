/*
 * Drives DataCardUtilsView through its interface and finds controls by type or visible text, so
 * the tests depend on the captions and label texts. xUnit builds a new instance for each test, so
 * every test gets a fresh form, which Dispose releases. Modal dialogs are answered by a WinForms
 * timer that ticks inside the dialog's own message loop.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obtedex.EncoreBasic.DataCardUtilitiesView;
using Obtedex.EncoreBasic.DataCardUtilitiesViewInterface;
using Xunit;

#endregion

namespace Tests
{
    /// <summary>
    /// Drives a real DataCardUtilsView through IDataCardUtilsView, as a host's presenter does.
    /// </summary>
    public class DataCardUtilsViewTests : IDisposable
    {
        private readonly DataCardUtilsView form = new DataCardUtilsView();
        private readonly IDataCardUtilsView view;

        public DataCardUtilsViewTests()
        {
            view = form;
        }

        public void Dispose()
        {
            form.Dispose();
        }

        #region Helpers

        private static IEnumerable<T> All<T>(Control root)
        {
            // Depth-first walk over every descendant, parents before their children; recursing
            // with Control keeps children of any type reachable before the OfType filter.
            return root.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All<Control>(child))).OfType<T>();
        }

        private static T Find<T>(Control root, string text) where T : Control
        {
            // Single throws unless exactly one control of type T has that text, so captions must
            // be unique per type.
            return All<T>(root).Single(control => control.Text == text);
        }

        /// <summary>
        /// Answers the modal form that show opens; one the answer leaves open is aborted.
        /// </summary>
        private static T Modal<T>(Action<Form> answer, Func<T> show)
        {
            // Windows Forms timer ticks run on the UI thread, which show keeps pumping while it
            // blocks; disposing the timer once show returns stops further ticks.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // The answer is swapped for an Abort setter before it runs, so it is used at
                    // most once.
                    Action<Form> current = answer;
                    answer = form => form.DialogResult = DialogResult.Abort;
                    current(Application.OpenForms[Application.OpenForms.Count - 1]);
                };
                timer.Start();
                return show();
            }
        }

        #endregion

        [Fact]
        public void InfoLabelsKeepTheirOwnTextAndColoursAndOnlyTheInitializeLabelHides()
        {
            string[] texts = { "DownloadInfoText", "InitializeInfoText", "WritePrescriptionInfo", "WriteMessagesInfo", "AssignPatientInfoText", "EraseMediaInfoText" };
            // Pass 0 sets and checks each label in turn; pass 1 only checks again, proving that
            // later labels' writes left earlier ones unchanged.
            for (int pass = 0; pass < 2; pass++)
            {
                for (int i = 0; i < texts.Length; i++)
                {
                    object[] values = { "info " + i, Color.FromArgb(i, 0, 0), Color.FromArgb(0, i, 0) };
                    // The colour names come from dropping "Text": "DownloadInfoText" gives
                    // "DownloadInfoForeColor", while "WritePrescriptionInfo" has no "Text" and
                    // gives "WritePrescriptionInfoForeColor".
                    PropertyInfo[] properties = new[] { texts[i], texts[i].Replace("Text", "") + "ForeColor", texts[i].Replace("Text", "") + "BackColor" }
                        .Select(typeof(IDataCardUtilsView).GetProperty).ToArray();
                    for (int j = 0; pass == 0 && j < values.Length; j++)
                    {
                        properties[j].SetValue(view, values[j]);
                    }
                    Label label = Find<Label>(form, "info " + i);
                    Assert.Equal(values, new object[] { label.Text, label.ForeColor, label.BackColor });
                    Assert.Equal(values, properties.Select(property => property.GetValue(view)));
                }
            }

            view.InfoTextVisible = true;
            Assert.True(view.InfoTextVisible);
            view.InfoTextVisible = false;
            // Visible reads false on a hidden form or an unselected tab, so the form is shown and
            // each tab selected before its labels are checked.
            form.Show();
            TabControl tabs = All<TabControl>(form).Single();
            foreach (TabPage page in tabs.TabPages)
            {
                tabs.SelectedTab = page;
                foreach (Label label in All<Label>(page))
                {
                    // "info 1" is the Initialize label, the only one InfoTextVisible false hides.
                    Assert.Equal(label.Text != "info 1", label.Visible);
                }
            }
        }

        [Fact]
        public void EachTickedCheckBoxIsReportedByItsOwnProperty()
        {
            string[] boxes = { "Erase card after download", "Return card to same patient", "Delete prescription history after delivery", "Delete messages history after delivery" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Find<CheckBox>(form, boxes[i]).Checked = true;
                bool[] read = { view.EraseCardAfterDownloadChecked, view.ReturnCardToSamePatientChecked, view.DeletePrescriptionAfterDelivery, view.DeleteMessagesAfterDelivery };
                Assert.Equal(boxes.Select((box, j) => j == i), read);
                Find<CheckBox>(form, boxes[i]).Checked = false;
            }
        }

        [Fact]
        public void ReadersAreListedSelectionSetsDeviceIDAndClearEmptiesTheList()
        {
            view.AddReader(7, "Reader A");
            view.AddReader(9, "Reader B");
            ListBox list = All<ListBox>(form).Single();
            Assert.Equal(new[] { "Reader A", "Reader B" }, list.Items.Cast<object>().Select(list.GetItemText));
            // Index 1 is Reader B, whose key 9 the selection handler copies into DeviceID.
            list.SelectedIndex = 1;
            Assert.Equal(9, view.DeviceID);
            view.ClearUninitializedReaderList();
            Assert.Empty(list.Items);
        }

        [Fact]
        public void EnablersAffectTheirOwnControlsAndFinishAndExitCloseTheScreen()
        {
            view.EnableView(false);
            Assert.False(form.Enabled);
            view.EnableView(true);

            TabControl tabs = All<TabControl>(form).Single();
            view.EnableSingleRICardTabs(false);
            Assert.Equal(new[] { "Initialize", "Finish" }, tabs.TabPages.Cast<TabPage>().Where(page => page.Enabled).Select(page => page.Text));
            view.EnableSingleRICardTabs(true);
            Assert.All(tabs.TabPages.Cast<TabPage>(), page => Assert.True(page.Enabled));

            string[] buttons = { "Exit", "Initialize", "Finish" };
            Action<bool>[] enablers = { view.EnableExitButton, view.EnableInitializeButton, view.EnableFinishButton };
            for (int i = 0; i < buttons.Length; i++)
            {
                enablers[i](false);
                // Only the button just disabled reads false; for i = 1 this expects true, false,
                // true.
                Assert.Equal(buttons.Select((button, j) => j != i), buttons.Select(button => Find<Button>(form, button).Enabled));
                enablers[i](true);
            }

            view.SetFinishTab();
            Assert.Equal("Finish", tabs.SelectedTab.Text);
            Assert.Equal(DialogResult.OK, Modal(f => Find<Button>(f, "Finish").PerformClick(), form.ShowDialog));
            Assert.Equal(DialogResult.Cancel, Modal(f => Find<Button>(f, "Exit").PerformClick(), form.ShowDialog));
        }

        [Fact]
        public void MessagesShowTheirTitleAndYesNoIsTrueOnlyForYes()
        {
            foreach (Action<string, string> show in new Action<string, string>[] { view.ShowWarningMessage, view.ShowErrorMessage, view.ShowInformationMessage })
            {
                string caption = null;
                // Returning 0 lets the void show call fit Modal's Func<T>.
                Modal(f => { caption = f.Text; f.Close(); }, () => { show("Title", "Message"); return 0; });
                Assert.Equal("Title", caption);
            }
            Assert.True(Modal(f => f.DialogResult = DialogResult.Yes, () => view.ShowWarningYesNo("Title", "Message")));
            Assert.False(Modal(f => f.DialogResult = DialogResult.No, () => view.ShowWarningYesNo("Title", "Message")));
            Assert.False(Modal(f => f.Close(), () => view.ShowWarningYesNo("Title", "Message")));
        }
    }
}
