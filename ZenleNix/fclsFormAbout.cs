using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZenleNix
{
    /// <summary>
    /// Shows the highest released device firmware version and the version downloaded to the PC.
    /// </summary>
    public class fclsFormAbout : Form
    {
        private Label lblMaxReleaseVersion;
        private Label lblCurrentPCVersion;
        private Button btnOK;

        /// <summary>
        /// Version strings are appended as given; a null value shows as empty text after the
        /// caption.
        /// </summary>
        public fclsFormAbout(string strDeviceFWMaxReleaseVersion, string strDeviceFWCurrentPCVersion)
        {
            lblMaxReleaseVersion = new Label();
            lblMaxReleaseVersion.AutoSize = true;
            lblMaxReleaseVersion.Location = new Point(12, 15);
            lblMaxReleaseVersion.Text = "Highest released firmware version: " + strDeviceFWMaxReleaseVersion;

            lblCurrentPCVersion = new Label();
            lblCurrentPCVersion.AutoSize = true;
            lblCurrentPCVersion.Location = new Point(12, 40);
            lblCurrentPCVersion.Text = "PC firmware version: " + strDeviceFWCurrentPCVersion;

            btnOK = new Button();
            btnOK.Location = new Point(197, 70);
            btnOK.Text = "OK";
            // Clicking sets the dialog result, which closes the form when it was opened with
            // ShowDialog.
            btnOK.DialogResult = DialogResult.OK;

            Text = "About MibeNix";
            ClientSize = new Size(284, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // CenterParent only applies when the form is shown modally with ShowDialog.
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            Controls.Add(lblMaxReleaseVersion);
            Controls.Add(lblCurrentPCVersion);
            Controls.Add(btnOK);
        }
    }
}
