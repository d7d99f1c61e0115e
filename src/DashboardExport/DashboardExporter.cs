/*
 * Renders the dashboard viewer into one bitmap and shows it in a print preview, scaled to fit the
 * page margins. Draw walks the control tree recursively, painting each control and then its
 * visible children at their offsets, so nested grids and labels land in the image.
 * ShowPrintPreview uses the printer's paper that matches the viewer's PDF export paper kind when
 * the printer lists it, and otherwise keeps the default paper.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.DashboardWin;

namespace DashboardExport
{
    /// <summary>Prints the dashboard as the viewer shows it.</summary>
    public class DashboardExporter
    {
        readonly DashboardViewer viewer;

        public DashboardExporter(DashboardViewer viewer)
        {
            this.viewer = viewer;
        }

        /// <summary>Shows a print preview of the viewer's image on the paper of its PDF export options.</summary>
        public void ShowPrintPreview(bool landscape)
        {
            // Math.Max keeps each side at least 1 pixel, because a Bitmap with a zero width or
            // height throws, for example for a viewer that has not been laid out yet.
            using (Bitmap image = new Bitmap(Math.Max(viewer.Width, 1), Math.Max(viewer.Height, 1)))
            using (PrintDocument document = new PrintDocument())
            using (PrintPreviewDialog preview = new PrintPreviewDialog { Document = document, WindowState = FormWindowState.Maximized })
            {
                using (Graphics graphics = Graphics.FromImage(image))
                    Draw(viewer, graphics, Point.Empty);
                document.DefaultPageSettings.Landscape = landscape;
                // The enum cast maps by numeric value.
                PaperKind paperKind = (PaperKind)viewer.PdfExportOptions.PaperKind;
                // FirstOrDefault gives null when the printer does not list this paper kind; the
                // page settings then keep the printer's default paper.
                PaperSize paper = document.PrinterSettings.PaperSizes.Cast<PaperSize>().FirstOrDefault(p => p.Kind == paperKind);
                if (paper != null)
                    document.DefaultPageSettings.PaperSize = paper;
                document.PrintPage += (sender, e) =>
                {
                    Rectangle bounds = e.MarginBounds;
                    // The smaller ratio fits the image on both axes and keeps its aspect ratio:
                    // margins of 700x1000 and an image of 1200x800 give min(0.583, 1.25) = 0.583,
                    // so the image prints at 700x467.
                    float scale = Math.Min((float)bounds.Width / image.Width, (float)bounds.Height / image.Height);
                    e.Graphics.DrawImage(image, bounds.X, bounds.Y, image.Width * scale, image.Height * scale);
                };
                // ShowDialog blocks, and PrintPage runs during it, so the bitmap must stay
                // undisposed until the dialog closes, which the enclosing using blocks ensure.
                preview.ShowDialog();
            }
        }

        /// <summary>Draws the control, then its visible children over it (Mono's DrawToBitmap leaves the children out).</summary>
        static void Draw(Control control, Graphics graphics, Point at)
        {
            using (Bitmap part = new Bitmap(Math.Max(control.Width, 1), Math.Max(control.Height, 1)))
            {
                control.DrawToBitmap(part, new Rectangle(Point.Empty, part.Size));
                graphics.DrawImage(part, at);
            }
            // In WinForms, index 0 is the top of the z-order, so reversing the list paints the
            // bottom child first and lets higher ones paint over it.
            foreach (Control child in control.Controls.Cast<Control>().Reverse().Where(c => c.Visible))
                Draw(child, graphics, new Point(at.X + child.Left, at.Y + child.Top));
        }
    }
}
