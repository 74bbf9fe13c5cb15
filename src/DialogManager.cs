/*
 * Shows modal message dialogs and runs work behind a progress bar. Each message method builds a
 * FormShowDialog with a matching DialogIcon, shows it modally and returns the clicked
 * DialogResult. ShowProgressBar creates the bar, gives it an unstarted worker thread, and rethrows
 * on the caller's thread any exception the work raised.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Tomb
{
    public class DialogManager : IDialog
    {
        public DialogResult Accept(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Acccept);
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so the using
            // releases it after the result is read.
            using (objFrm) return objFrm.ShowDialog();
        }
        public DialogResult Warning(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Warning);
            using (objFrm) return objFrm.ShowDialog();
        }
        public DialogResult Error(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Error);
            using (objFrm) return objFrm.ShowDialog();
        }
        public DialogResult Information(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Information);
            using (objFrm) return objFrm.ShowDialog();
        }
        public DialogResult Confirm(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Question);
            using (objFrm) return objFrm.ShowDialog();
        }
        /// <summary>
        /// The action gets the same ProgressBarManager instance. A null action still shows the bar,
        /// because the ?. skips the call and CompleteProcess is still set.
        /// </summary>
        public void ShowProgressBar(Action<ProgressBarManager> action, string title = "Đang xử lý", string titleBar = "")
        {
            using (var objProgressBar = new ProgressBarManager())
            {
                objProgressBar.fncCreateProgressBar(title);
                // The lambda captures this local: the worker thread writes it and this thread
                // reads it.
                Exception error = null;
                // The thread is only constructed and stored here; nothing in this method starts
                // it.
                objProgressBar.ProcessThread = new Thread(() =>
                {
                    try { action?.Invoke(objProgressBar); }
                    catch (Exception ex) { error = ex; }
                    // Set once the action ends, even when it throws, so the bar closes; the
                    // error is thrown again on the caller's thread.
                    objProgressBar.CompleteProcess = true;
                });
                objProgressBar.fncStartProgressBar(titleBar, true);
                // Rethrows with the original stack trace kept, still inside the using, so the bar
                // is disposed either way.
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            }
        }
    }
}
