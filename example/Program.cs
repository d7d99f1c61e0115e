using System;
using System.Windows.Forms;
using DevExpress.Xpo;
using K3Dashboard;

namespace Example
{
    /// <summary>The host program's part: opens the data file and shows the dashboard control.</summary>
    static class Program
    {
        /// <param name="args">The XML data file, then optionally the name of a layout in surveyDashboard/.</param>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: Example.exe DATAFILE [LAYOUT]");
                Environment.Exit(2);
            }
            XpoDefault.DataLayer = new XmlDataLayer(args[0]);
            Form host = new Form { Text = "K3Dashboard", Width = 1200, Height = 800 };
            DashboardToShow dashboard = args.Length > 1 ? new DashboardToShow(args[1]) : new DashboardToShow();
            dashboard.Dock = DockStyle.Fill;
            host.Controls.Add(dashboard);
            Application.Run(host);
        }
    }
}
