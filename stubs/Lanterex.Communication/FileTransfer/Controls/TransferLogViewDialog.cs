// Stand-in for Lanterex.Communication.FileTransfer.Controls.TransferLogViewDialog of the maker's device
// communication library: a window showing the log of a download session.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanterex.Communication.FileTransfer.Controls
{
    public class TransferLogViewDialog : Form
    {
        public TransferLogViewDialog(DownloadSession session)
        {
            TextBox logBox = new TextBox();
            logBox.Multiline = true;
            logBox.ReadOnly = true;
            logBox.ScrollBars = ScrollBars.Both;
            logBox.WordWrap = false;
            logBox.Dock = DockStyle.Fill;
            logBox.Lines = session.Log;
            logBox.SelectionStart = 0;
            logBox.SelectionLength = 0;

            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Dock = DockStyle.Bottom;

            Text = "Transfer Log";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(logBox);
            Controls.Add(closeButton);
            AcceptButton = closeButton;
        }
    }
}
