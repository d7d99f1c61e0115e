// Stand-in for DevExpress.XtraEditors (not served by any registry): plain WinForms, only the types
// and members that src/ uses.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl { }

    /// <summary>A modal box with one button per answer; returns the answer clicked.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(null, text, caption, buttons);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            // XtraMessageBox shows the buttons that each MessageBoxButtons value names. This stub
            // shows Yes and No for YesNo and a single OK for every other value, with fixed German
            // captions.
            DialogResult[] answers = buttons == MessageBoxButtons.YesNo
                ? new[] { DialogResult.Yes, DialogResult.No }
                : new[] { DialogResult.OK };
            using (Form box = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(380, 110) })
            {
                FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                foreach (DialogResult answer in answers.Reverse())
                    buttonPanel.Controls.Add(new Button { Text = answer == DialogResult.Yes ? "Ja" : answer == DialogResult.No ? "Nein" : "OK", DialogResult = answer });
                box.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(10) });
                box.Controls.Add(buttonPanel);
                return box.ShowDialog();
            }
        }
    }

    /// <summary>Asks for a file: its name typed or picked with "...".</summary>
    public class XtraOpenFileDialog : Form
    {
        readonly TextBox fileNameBox = new TextBox { Dock = DockStyle.Fill };

        public XtraOpenFileDialog()
        {
            Text = "Datei öffnen";
            ClientSize = new Size(480, 64);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button browse = new Button { Text = "...", Dock = DockStyle.Right, Width = 32 };
            browse.Click += (sender, e) =>
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        FileName = dialog.FileName;
            };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel });
            buttons.Controls.Add(new Button { Text = "Öffnen", DialogResult = DialogResult.OK });
            Controls.Add(fileNameBox);
            Controls.Add(browse);
            Controls.Add(buttons);
        }

        public string FileName
        {
            get { return fileNameBox.Text; }
            set { fileNameBox.Text = value; }
        }
    }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public interface IBaseButton
    {
        string Caption { get; }
    }
}

namespace DevExpress.XtraEditors.ButtonsPanelControl
{
    public class ButtonImageOptions
    {
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
    }

    public class GroupBoxButton : ButtonPanel.IBaseButton
    {
        /// <summary>
        /// Only the caption is kept here; visibility, image, tooltip, enabled state, checked state
        /// and tag are ignored, where DevExpress applies them.
        /// </summary>
        public GroupBoxButton(string caption, bool visible, ButtonImageOptions imageOptions, XtraBars.Docking2010.ButtonStyle style, string toolTip, int width,
            bool enabled, Utils.SuperToolTip superTip, bool useCaption, bool isChecked, bool useImage, object tag, int groupIndex)
        {
            Caption = caption;
        }

        public string Caption { get; }
    }
}
