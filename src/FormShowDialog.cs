/*
 * Builds a fixed-size modal message box: the icon chooses the picture and the title. Each button
 * carries a DialogResult, so when the form is shown with ShowDialog a click closes it and returns
 * that result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Tomb
{
    public enum DialogIcon { Acccept, Warning, Error, Information, Question }

    public class FormShowDialog : Form
    {
        public FormShowDialog(string messenger, DialogIcon icon)
        {
            // Acccept and Information both fall through to the information picture.
            Icon systemIcon = icon == DialogIcon.Warning ? SystemIcons.Warning
                : icon == DialogIcon.Error ? SystemIcons.Error
                : icon == DialogIcon.Question ? SystemIcons.Question : SystemIcons.Information;
            Text = icon == DialogIcon.Question ? "Xác nhận" : "Thông báo";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(400, 150);
            Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), Location = new Point(15, 20), Size = new Size(32, 32) });
            Controls.Add(new Label { Text = messenger, Location = new Point(60, 20), Size = new Size(325, 80) });
            // Only Question gets Yes and No, with No at x 305. Every other icon gets one OK button
            // in that same spot.
            if (icon == DialogIcon.Question)
            {
                AddButton("Có", DialogResult.Yes, 220);
                AddButton("Không", DialogResult.No, 305);
            }
            else
            {
                AddButton("Đồng ý", DialogResult.OK, 305);
            }
        }

        private void AddButton(string text, DialogResult result, int left)
        {
            // Buttons sit at y 110 and end at 138, inside the 150-pixel client height.
            Controls.Add(new Button { Text = text, DialogResult = result, Location = new Point(left, 110), Size = new Size(80, 28) });
        }
    }
}
