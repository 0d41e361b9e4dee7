/*
 * Shows a fixed-size modal prompt about a file that already exists, built entirely in code: one
 * label holds the question and five buttons along the bottom each store their own ButtonChoice in
 * buttonSelected and close the form. The caller shows the form and then reads buttonSelected,
 * because every button closes with the same DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Asks whether a file that exists both here and on the device is to be replaced; the choice
    /// is left in buttonSelected.
    /// </summary>
    public class FileReplace : Form
    {
        /// <summary>
        /// Stays None unless a button was clicked, for example if the form is closed some other
        /// way.
        /// </summary>
        public ButtonChoice buttonSelected = ButtonChoice.None;

        public FileReplace(string fileName, string localSize, string localDate, string deviceSize, string deviceDate)
        {
            Text = "Replace File";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 150);

            Label label = new Label();
            label.SetBounds(12, 10, 416, 90);
            // The local size and date fill the first pair of placeholders and the device size and
            // date the second.
            label.Text = string.Format("The file {0} already exists.\r\n\r\nReplace the file of {1} bytes, {2}\r\nwith the file of {3} bytes, {4}?",
                                       fileName, localSize, localDate, deviceSize, deviceDate);
            Controls.Add(label);

            // Buttons are 80 wide at steps of 84 from x = 12, so the last spans 348 to 428 and
            // leaves a 12-pixel right margin in the 440-wide client area.
            AddButton("Yes", ButtonChoice.Yes, 12);
            AddButton("No", ButtonChoice.No, 96);
            AddButton("Yes to All", ButtonChoice.YesAll, 180);
            AddButton("No to All", ButtonChoice.NoAll, 264);
            AddButton("Cancel", ButtonChoice.Cancel, 348);
        }

        private void AddButton(string text, ButtonChoice choice, int x)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(x, 112, 80, 26);
            // The anonymous handler captures this call's choice, so each button sets its own
            // value; all of them report DialogResult.OK, including Cancel.
            button.Click += delegate(object sender, EventArgs e)
            {
                buttonSelected = choice;
                DialogResult = DialogResult.OK;
                Close();
            };
            Controls.Add(button);
        }
    }
}
