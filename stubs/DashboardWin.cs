// Stand-in for DevExpress.DashboardWin (not served by any registry): plain WinForms, only the
// types and members that src/ uses. The viewer asks for each data source's rows by the source's
// name (DataLoading) and shows them in a grid, one per source, under the dashboard's title.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.DashboardCommon;

namespace DevExpress.DashboardWin
{
    public class ViewerDataSourceOptions
    {
        public DataAccess.DocumentLoadingBehavior ObjectDataSourceLoadingBehavior { get; set; }
    }

    public class ViewerPdfExportOptions
    {
        public Drawing.Printing.DXPaperKind PaperKind { get; set; } = Drawing.Printing.DXPaperKind.A4;
    }

    public class DashboardViewer : Control, ISupportInitialize
    {
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Bold) };
        readonly TableLayoutPanel sources = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
        Dashboard dashboard = new Dashboard();

        public DashboardViewer(IContainer container)
        {
            container?.Add(this);
            Controls.Add(sources);
            Controls.Add(title);
        }

        public ViewerDataSourceOptions DataSourceOptions { get; } = new ViewerDataSourceOptions();
        public ViewerPdfExportOptions PdfExportOptions { get; } = new ViewerPdfExportOptions();

        public event DataLoadingEventHandler DataLoading;

        public Dashboard Dashboard
        {
            get { return dashboard; }
            set
            {
                dashboard = value;
                title.Text = value.Title;
                ClearSources();
            }
        }

        public void LoadDashboard(string filePath)
        {
            Dashboard loaded = new Dashboard();
            loaded.LoadFromXml(filePath);
            Dashboard = loaded;
            ReloadData();
        }

        public void ReloadData()
        {
            ReloadData(true);
        }

        /// <summary>
        /// This stub ignores suppressWaitForm and never shows a wait form, unlike DevExpress, where
        /// the argument decides whether the viewer shows its loading indicator while the data
        /// reloads.
        /// </summary>
        public void ReloadData(bool suppressWaitForm)
        {
            ClearSources();
            sources.RowCount = dashboard.DataSources.Count;
            foreach (DashboardObjectDataSource source in dashboard.DataSources)
            {
                DataLoadingEventArgs e = new DataLoadingEventArgs(source.Name);
                DataLoading?.Invoke(this, e);
                GroupBox box = new GroupBox { Text = source.Name, Dock = DockStyle.Fill };
                box.Controls.Add(new DataGridView { Name = source.Name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = e.Data });
                sources.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / dashboard.DataSources.Count));
                sources.Controls.Add(box);
            }
        }

        void ClearSources()
        {
            while (sources.Controls.Count > 0)
                sources.Controls[0].Dispose();
            sources.RowStyles.Clear();
        }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class DashboardCreatingEventArgs : EventArgs { }

    public delegate void DashboardCreatingEventHandler(object sender, DashboardCreatingEventArgs e);

    public class DataSourceWizardSettings
    {
        public bool DisableNewConnections { get; set; }
    }

    /// <summary>The viewer with a "Neu" command that raises DashboardCreating.</summary>
    public class DashboardDesigner : DashboardViewer
    {
        public DashboardDesigner() : base(null)
        {
            Button newCommand = new Button { Text = "Neu", Dock = DockStyle.Top };
            newCommand.Click += (sender, e) => DashboardCreating?.Invoke(this, new DashboardCreatingEventArgs());
            Controls.Add(newCommand);
        }

        public DataSourceWizardSettings DataSourceWizardSettings { get; } = new DataSourceWizardSettings();

        public event DashboardCreatingEventHandler DashboardCreating;
    }
}
