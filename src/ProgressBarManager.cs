/*
 * Shows a modal progress window for work on another thread. Once shown, it starts ProcessThread
 * and a 100 ms timer, and ShowDialog blocks until the timer sees CompleteProcess and closes the
 * window. The worker writes Percent and CompleteProcess; only the timer touches the bar.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Tomb
{
    public class ProgressBarManager : Form
    {
        public Thread ProcessThread;
        public bool CompleteProcess;
        public int total;
        public int count;
        // Set from the worker thread; the timer copies it to the bar on the window's thread.
        public int Percent;
        public event EventHandler CancelProcessEvent;
        private ProgressBar progressBar = new ProgressBar { Location = new Point(12, 38), Size = new Size(376, 23) };
        private Button buttonCancel = new Button { Text = "Hủy", Location = new Point(308, 72), Size = new Size(80, 28) };
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public void fncCreateProgressBar(string title)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            // ClientSize before ControlBox: the other order leaves Mono's window short of its Cancel button.
            ClientSize = new Size(400, 110);
            ControlBox = false;
            Controls.Add(new Label { Text = title, Location = new Point(12, 12), Size = new Size(376, 20) });
            Controls.Add(progressBar);
            Controls.Add(buttonCancel);
            // Raising the event leaves ProcessThread running.
            buttonCancel.Click += (sender, e) => CancelProcessEvent?.Invoke(this, e);
            timer.Tick += (sender, e) =>
            {
                // ProgressBar.Value throws outside 0 to 100, so 130 shows as 100 and -5 as 0.
                progressBar.Value = Math.Max(0, Math.Min(100, Percent));
                if (CompleteProcess)
                {
                    timer.Stop();
                    Close();
                }
            };
        }

        public void fncStartProgressBar(string titleBar, bool allowCancel)
        {
            Text = titleBar;
            buttonCancel.Visible = allowCancel;
            Shown += (sender, e) =>
            {
                // ProcessThread must be set and unstarted by now. Starting it only once the window
                // is visible means the handle exists, so the worker can Invoke onto it at once.
                ProcessThread.Start();
                timer.Start();
            };
            ShowDialog();
        }

        public int fncCalculatePercent(int count, int total)
        {
            // Integer division rounds down, so 3 of 7 gives 42. A zero total gives 0, and a count
            // past the total caps at 100.
            return total > 0 ? Math.Min(100, count * 100 / total) : 0;
        }
    }
}
