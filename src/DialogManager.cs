using System;
using System.Threading;
using System.Windows.Forms;

namespace Tomb
{
    public class DialogManager : IDialog
    {
        public DialogResult Accept(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Acccept);
            return objFrm.ShowDialog();
        }
        public DialogResult Warning(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Warning);
            return objFrm.ShowDialog();
        }
        public DialogResult Error(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Error);
            return objFrm.ShowDialog();
        }
        public DialogResult Information(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Information);
            return objFrm.ShowDialog();
        }
        public DialogResult Confirm(string messenger)
        {
            FormShowDialog objFrm = new FormShowDialog(messenger, DialogIcon.Question);
            return objFrm.ShowDialog();
        }
        /// <summary>
        /// Runs the action on a worker thread while the progress bar shows; the action receives the
        /// bar so it can report progress.
        /// </summary>
        public void ShowProgressBar(Action<ProgressBarManager> action, string title = "Đang xử lý", string titleBar = "")
        {
            using (var objProgressBar = new ProgressBarManager())
            {
                objProgressBar.fncCreateProgressBar(title);
                // The thread is only assigned here; starting it is left to fncStartProgressBar.
                objProgressBar.ProcessThread = new Thread(() =>
                {
                    action?.Invoke(objProgressBar);
                    // Set after the action returns, so the bar can close once the work ends; if
                    // the action throws, this line is skipped.
                    objProgressBar.CompleteProcess = true;
                });
                // Disposal at the end of the using block follows this call, so the bar must
                // outlive the work.
                objProgressBar.fncStartProgressBar(titleBar, true);
            }
        }
    }
}
