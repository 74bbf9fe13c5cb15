/*
 * Lists the dialogs the program calls: each notice and Confirm returns the clicked button, and
 * ShowProgressBar runs an action under a progress window.
 */
using System;
using System.Windows.Forms;

namespace Tomb
{
    public interface IDialog
    {
        DialogResult Accept(string messenger);
        DialogResult Warning(string messenger);
        DialogResult Error(string messenger);
        DialogResult Information(string messenger);
        DialogResult Confirm(string messenger);
        void ShowProgressBar(Action<ProgressBarManager> action, string title = "Đang xử lý", string titleBar = "");
    }
}
