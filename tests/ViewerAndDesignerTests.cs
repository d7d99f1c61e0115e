/*
 * Tests the ribbon buttons of the DashboardToShow viewer and the designer window. Each test writes
 * the tables with Use, shows the viewer in a host form, and mostly loads a layout naming "Object
 * Data Source 6" through the file dialog. It then clicks a button and checks the dashboard object,
 * the page settings or the rows of the grid named after the source. Dialogs and boxes are answered
 * by Ui timers set up before the click that opens them.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using DevExpress.DashboardWin;
using K3Daten.Data;
using KursOrganizer;
using Xunit;
using static K3Dashboard.Tests.Data;

namespace K3Dashboard.Tests
{
    public class ViewerAndDesignerTests
    {
        [Fact]
        public void Export_ShowsALandscapeA4PrintPreviewOfTheViewer()
        {
            Ui.Run(() =>
            {
                Use(Tables());
                Form host = Ui.Show(new DashboardToShow());
                Ui.LoadLayout(host, Layout("Object Data Source 6"));
                PageSettings page = null;
                // The page settings are taken inside the timer, and the preview is closed, so that
                // the click can return.
                Ui.OnModal<PrintPreviewDialog>(preview =>
                {
                    page = preview.Document.DefaultPageSettings;
                    preview.Close();
                });

                Ui.Click(host, "Export");

                Assert.True(page.Landscape);
                Assert.Equal(PaperKind.A4, page.PaperSize.Kind);
            });
        }

        [Fact]
        public void ExternalLayout_IsLoadedWithTheThreadsCurrency_CancelKeepsTheDashboard()
        {
            Ui.Run(() =>
            {
                Use(Tables());
                // This is set before the viewer is shown, and the loaded dashboard is expected to
                // take this currency culture. Run restores the old culture afterwards.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-CH");
                Form host = Ui.Show(new DashboardToShow());
                DashboardViewer viewer = Ui.All<DashboardViewer>(host).Single();
                string layout = Layout("Object Data Source 6");

                Dashboard before = viewer.Dashboard;
                Ui.LoadLayout(host, layout, DialogResult.Cancel);
                // Cancelling the file dialog must leave the very same Dashboard instance in place.
                Assert.Same(before, viewer.Dashboard);

                Ui.LoadLayout(host, layout);
                Assert.Equal(("Test", "fr-CH"), (viewer.Dashboard.Title, viewer.Dashboard.CurrencyCultureName));
                // Two rows, one for each id that Tables writes.
                Assert.Equal(2, Ui.Rows(host, "Object Data Source 6").Count);
            });
        }

        [Fact]
        public void Refresh_AsksEachSourceAgain()
        {
            Ui.Run(() =>
            {
                Use(Tables());
                Form host = Ui.Show(new DashboardToShow());
                Ui.LoadLayout(host, Layout("Object Data Source 6"));

                // The data file is rewritten with a third tblOrders row. Three rows after the
                // click show that source 6 reads tblOrders and that Refresh queries it again.
                Use(Tables().Concat(new[] { Row("tblOrders", new { Id = 3 }) }).ToArray());
                Ui.Click(host, "Refresh");

                Assert.Equal(3, Ui.Rows(host, "Object Data Source 6").Count);
            });
        }

        [Fact]
        public void DesignerWindow_OpensWithTwelveSources_NewPutsAFreshDashboardInPlace()
        {
            Ui.Run(() =>
            {
                Use(Tables().Concat(new[] { Row("tblSurveyData", new { CourseGuid = CourseA, ParticipantGuid = "p-1", HasFilledSurveyData = true,
                    SurveyDataXml = Survey(new K3Daten.CustomDataExtensions { Description = "Note", valueType = K3Daten.CustomDataExtensions.datatypes.WholeNumber, value = "5" }) }) }).ToArray());
                Form host = Ui.Show(new DashboardToShow());
                // Two boxes titled "Frage" are answered No, in the order they appear.
                Ui.Answer("Frage", DialogResult.No, DialogResult.No);
                Ui.Click(host, "Designer");
                DashBoard window = Application.OpenForms.OfType<DashBoard>().Single();
                DashboardDesigner designer = Ui.All<DashboardDesigner>(window).Single();

                // Sources are named "Object Data Source 1" to "12", in order.
                Assert.Equal(Enumerable.Range(1, 12).Select(n => "Object Data Source " + n), designer.Dashboard.DataSources.Select(s => s.Name));
                Assert.True(designer.DataSourceWizardSettings.DisableNewConnections);

                Dashboard before = designer.Dashboard;
                Ui.Click(window, "Neu");

                Assert.NotSame(before, designer.Dashboard);
                // The fresh dashboard keeps each source's data source object and member, in the
                // same order.
                Assert.Equal(before.DataSources.Select(s => (s.DataSource, s.DataMember)), designer.Dashboard.DataSources.Select(s => (s.DataSource, s.DataMember)));
                Assert.Equal(12, designer.Dashboard.DataSources.Count);
                Assert.Equal(12, Ui.All<DataGridView>(window).Count());
                Assert.Equal(2, Ui.Rows(window, "Object Data Source 12").Count);
                // The single survey row's WholeNumber answer "5" is expected as the decimal 5.
                Assert.Equal(5m, centralTempDataStore.Instance().dataToDisplayFromSurveys.Single().numberValues);
            });
        }

        [Fact]
        public void LocalizeNow_AppliesTheTypesResourcesToItAndItsChildren()
        {
            Ui.Run(() =>
            {
                // The child is matched to the panel's resources by its name, "labelTitle".
                LocalizedPanel panel = new LocalizedPanel();
                panel.Controls.Add(new Label { Name = "labelTitle" });

                panel.LocalizeNow();

                Assert.Equal(("Übersicht", "Titel"), (panel.Text, panel.Controls[0].Text));
            });
        }
    }

    /// <summary>A control with resources of its own (LocalizedPanel.resx).</summary>
    public class LocalizedPanel : Panel { }
}
