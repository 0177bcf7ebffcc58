/*
 * Checks the exception dialog by polling for it with a WinForms timer while
 * ShowExceptionMessageBox blocks. The tick handler reads the dialog's message and call stack,
 * checks the layout, clicks the call-stack button twice to slide the stack form out and back, then
 * closes the dialog so the call returns. The results are kept in locals and asserted after the
 * call.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZalraRia.Exceptions;

namespace ZalraRia.Tests
{
    public class ExceptionFormTests
    {
        [Fact]
        public void ShowExceptionMessageBox_ShowsMessageAndSlidesOutCallStack()
        {
            string userMessage = null, callStack = null;
            bool expanded = false, collapsed = false, messageShown = false, buttonsApart = false;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<ExceptionParseForm>().FirstOrDefault();
                if (form == null) return;
                // Stopped first because WaitFor pumps messages, which would run this handler
                // again.
                timer.Stop();
                userMessage = form.UserMessage;
                callStack = form.CallStack;
                var button = form.Controls.OfType<Button>().Single(b => b.Name == "_btnCallStack");
                var ok = form.Controls.OfType<Button>().Single(b => b.Name == "_btnOk");
                var label = form.Controls.Find("_lblUserMessage", true).OfType<Label>().Single();
                // A height of at least PreferredHeight means the message text is not cut off.
                messageShown = label.Visible && label.Height >= label.PreferredHeight;
                // OK sits on the same row as the call-stack button, to its left, and both are
                // below the text box.
                buttonsApart = ok.Top == button.Top && ok.Right <= button.Left
                    && ok.Top >= form.Controls.OfType<TextBox>().Single().Bottom;
                button.PerformClick();
                var stackForm = form.OwnedForms.OfType<CallStackForm>().Single();
                // The form slides open, so this waits until it is full height, allowing one pixel.
                WaitFor(() => stackForm.Height >= form.Height - 1);
                expanded = stackForm.IsExpanded && stackForm.Visible && stackForm.Top == form.Bottom;
                button.PerformClick();
                WaitFor(() => !stackForm.Visible);
                collapsed = !stackForm.IsExpanded;
                form.Close();
            };
            timer.Start();

            ExceptionUtility.ShowExceptionMessageBox(new InvalidOperationException("outer", new ArgumentException("inner cause")), null, true);

            // The inner exception's text is not shown; the user gets the fixed general message.
            Assert.Equal("알 수 없는 오류가 발생하였습니다. 관리자에게 문의하십시오.", userMessage);
            Assert.Contains("Call Stack:", callStack);
            Assert.True(messageShown);
            Assert.True(buttonsApart);
            Assert.True(expanded);
            Assert.True(collapsed);
        }

        private static void WaitFor(Func<bool> condition)
        {
            // Gives up after 10 s without throwing, so a stuck animation shows up as a failed
            // assertion.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
