/*
 * Tests the library's two dialogs, the message box UserMsgDlg and the data prompt DataInputDlg, by
 * showing each modally in this process. Show<T> hooks the dialog's Shown event and posts the
 * test's actions back onto the dialog's own modal loop, so checks and button presses happen while
 * the dialog is really up. A failure there closes the dialog and is rethrown once ShowDialog
 * returns, so a failed check never leaves the test hanging. Press, which EngineTests also uses,
 * clicks a button found by its exact text, including any & prefix.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Agilent.Infiniium.AppFW.Remote;
using Xunit;

namespace AppFW.Remote.Tests
{
    public class DialogTests
    {
        internal static void Press(Form dialog, string button)
        {
            // Single throws when no button, or more than one, has that text, so a changed label
            // fails the test at once.
            dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        /// <summary>
        /// Shows the dialog and acts on it once it is up; a failure there closes it and is
        /// rethrown here.
        /// </summary>
        static DialogResult Show<T>(T dlg, Action<T> whenShown) where T : Form
        {
            // The lambda below captures this variable. ExceptionDispatchInfo keeps the original
            // stack trace when the failure is rethrown on this thread.
            ExceptionDispatchInfo failure = null;
            // BeginInvoke defers the actions until the Shown handling has returned and the dialog
            // is fully displayed.
            dlg.Shown += (s, e) => dlg.BeginInvoke(new Action(() =>
            {
                try
                {
                    whenShown(dlg);
                }
                catch (Exception x)
                {
                    failure = ExceptionDispatchInfo.Capture(x);
                    // Closing ends ShowDialog. Without it, a failed check would leave the modal
                    // dialog open and the test blocked.
                    dlg.Close();
                }
            }));
            DialogResult result = dlg.ShowDialog();
            failure?.Throw();
            return result;
        }

        /// <summary>
        /// Each row gives the button set, the labels expected from left to right joined by spaces,
        /// and the result to press. For example, YesNoCancel must show "&amp;Yes &amp;No
        /// &amp;Cancel", and pressing "&amp;No" must be what ShowDialog returns.
        /// </summary>
        [Theory]
        [InlineData(MessageBoxButtons.OK, "&OK", DialogResult.OK)]
        [InlineData(MessageBoxButtons.OKCancel, "&OK &Cancel", DialogResult.Cancel)]
        [InlineData(MessageBoxButtons.AbortRetryIgnore, "&Abort &Retry &Ignore", DialogResult.Ignore)]
        [InlineData(MessageBoxButtons.YesNoCancel, "&Yes &No &Cancel", DialogResult.No)]
        [InlineData(MessageBoxButtons.YesNo, "&Yes &No", DialogResult.Yes)]
        [InlineData(MessageBoxButtons.RetryCancel, "&Retry &Cancel", DialogResult.Retry)]
        public void AMessageBoxLabelsItsButtonsAndReportsThePressedOne(MessageBoxButtons buttons, string labels, DialogResult pressed)
        {
            UserMsgDlg dlg = new UserMsgDlg();
            dlg.Args.Caption = "Connect";
            dlg.Args.Message = "Connect the probe to channel 1.\n\tThen press a button.";
            dlg.Args.Icon = MessageBoxIcon.Question;
            dlg.Args.Buttons = buttons;
            string shown = null;

            DialogResult result = Show(dlg, d =>
            {
                // Only visible buttons, ordered by their Left position, so the check covers what a
                // user sees and in screen order.
                shown = string.Join(" ", d.Controls.OfType<Button>().Where(b => b.Visible).OrderBy(b => b.Left).Select(b => b.Text));
                Assert.Equal(UserMsgDlg.EDlgStatus.Open, d.DlgStatus);
                // The label pressed is "&" plus the enum name, so this relies on labels matching
                // DialogResult names.
                Press(d, "&" + pressed);
            });

            Assert.Equal(labels, shown);
            Assert.Equal(pressed, result);
            Assert.Equal(UserMsgDlg.EDlgStatus.ClosedByGui, dlg.DlgStatus);
        }

        [Fact]
        public void AMessageBoxWithoutMessageIsRefused()
        {
            UserMsgDlg dlg = new UserMsgDlg();
            dlg.Args.Caption = "Connect";
            Exception refused = null;
            // The test expects the refusal to surface through Application.ThreadException during
            // ShowDialog rather than at the caller. The handler records it and closes the dialog
            // so ShowDialog returns.
            ThreadExceptionEventHandler onLoadError = (s, e) => { refused = e.Exception; dlg.BeginInvoke(new Action(dlg.Close)); };
            Application.ThreadException += onLoadError;
            try
            {
                dlg.ShowDialog();
            }
            finally
            {
                // Removed in finally, because Application.ThreadException is static and would
                // otherwise outlive the test.
                Application.ThreadException -= onLoadError;
            }

            Assert.IsType<ArgumentException>(refused);
            Assert.Contains("without specifying the message", refused.Message);
            Assert.DoesNotContain(dlg.Controls.OfType<Button>(), b => b.Text == "&OK");
        }

        [Fact]
        public void AHelpAddressOpensTheBrowserUntilTheMessageCloses()
        {
            string log = Path.GetTempFileName();
            // The test expects the browser the dialog starts to write the address it was given
            // into this file. A variable set on this process is inherited by the child process.
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", log);
            UserMsgDlg dlg = new UserMsgDlg();
            dlg.Args.Caption = "Help";
            dlg.Args.Message = "See the help page.";
            dlg.Args.Url = "http://127.0.0.1/help/test1.htm";
            int browser = 0;

            Show(dlg, d =>
            {
                // The browser process is read through reflection from the private field
                // mWebBrowser, which ties the test to that field's name.
                browser = ((Process)typeof(UserMsgDlg).GetField("mWebBrowser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(d)).Id;
                // Polls up to 50 times at 100 ms, about 5 seconds, until the log names the page.
                for (int i = 0; i < 50 && !File.ReadAllText(log).Contains("test1"); i++) Thread.Sleep(100);
                Assert.True(Running(browser));
                Press(d, "&OK");
            });

            Assert.Contains("A web browser has been opened", dlg.Controls.OfType<TextBox>().Single().Text);
            Assert.Equal("http://127.0.0.1/help/test1.htm", File.ReadAllText(log).Trim());
            // Closing the message is expected to end the browser, so this waits up to about 5
            // seconds for it to exit.
            for (int i = 0; i < 50 && Running(browser); i++) Thread.Sleep(100);
            Assert.False(Running(browser));
        }

        static bool Running(int processId)
        {
            try
            {
                // GetProcessById throws ArgumentException once no process has that id, which
                // counts as not running.
                return !Process.GetProcessById(processId).HasExited;
            }
            catch (ArgumentException)
            {
                return false;
            }
        }

        static DataInputDlg ShowInput(Action<DataInputDlg> whenShown, out DialogResult result)
        {
            DataInputDlg dlg = new DataInputDlg();
            dlg.Caption = "Serial number";
            dlg.Instructions = "Enter the serial number.";
            result = Show(dlg, whenShown);
            return dlg;
        }

        [Fact]
        public void ADataPromptGivesBackTheTypedTextOnOkAndOnEnter()
        {
            Action<DataInputDlg> pressOk = d => Press(d, "OK");
            // OnKeyPress is protected, so it is invoked through reflection with '\r' to act as
            // Enter without a real key event.
            Action<DataInputDlg> pressEnter = d => typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(d.Controls.OfType<TextBox>().Single(), new object[] { new KeyPressEventArgs('\r') });
            // Both ways of answering run the same checks, each on a fresh dialog.
            foreach (Action<DataInputDlg> answer in new[] { pressOk, pressEnter })
            {
                DialogResult result;
                DataInputDlg dlg = ShowInput(d =>
                {
                    Assert.Equal("Serial number", d.Text);
                    d.Controls.OfType<TextBox>().Single().Text = "SN42";
                    answer(d);
                }, out result);

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("SN42", dlg.Data);
            }
        }

        [Fact]
        public void ADataPromptCancelledFromAnotherThreadClosesEmpty()
        {
            DialogResult result;
            DataInputDlg dlg = ShowInput(d =>
            {
                d.Controls.OfType<TextBox>().Single().Text = "partial";
                // Cancel is called from another thread while the prompt holds typed text. The
                // dialog must still close with Cancel, and the partial text must not come back as
                // Data.
                new Thread(d.Cancel).Start();
            }, out result);

            Assert.Equal(DialogResult.Cancel, result);
            Assert.Equal(string.Empty, dlg.Data);
        }
    }
}
