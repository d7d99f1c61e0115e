/*
 * A fixed-size wait form, centred on the screen, whose only label fills it and reads "Laden..."
 * until SetDescription replaces the text.
 */
using System.Drawing;
using System.Windows.Forms;

namespace KursOrganizer
{
    /// <summary>The wait form shown while data loads, with the description it is given.</summary>
    public class WaitForm1 : DevExpress.XtraWaitForm.WaitForm
    {
        readonly Label labelDescription = new Label { Dock = DockStyle.Fill, Text = "Laden..." };

        public WaitForm1()
        {
            Text = "Bitte warten";
            ClientSize = new Size(360, 80);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(labelDescription);
        }

        /// <summary>
        /// This is the description a caller sends to the wait form; it overwrites the label, so
        /// only the latest description is shown.
        /// </summary>
        public override void SetDescription(string description)
        {
            labelDescription.Text = description;
        }
    }
}
