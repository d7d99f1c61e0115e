/*
 * Tests how the dashboard host presents layouts. Browsing shows the ribbon with its buttons, its
 * two tabs and one button per layout file, and a click on such a button loads that layout. Opening
 * the host with a layout name hides the ribbon and sets the layout's currency culture from the
 * current thread. Both tests use the same data: the courses and one filled survey.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.DashboardWin;
using DevExpress.XtraBars.Ribbon;
using K3Daten;
using Xunit;
using static K3Dashboard.Tests.Data;

namespace K3Dashboard.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// The one survey has a number field of "5". Source 2 of the survey layout therefore has
        /// exactly one row, whose numberValues is 5.
        /// </summary>
        static void OneSurvey()
        {
            Use(Courses().Concat(new[]
            {
                Row("tblSurveyData", new { CourseGuid = CourseA, ParticipantGuid = "p-1", HasFilledSurveyData = true, SurveyDataXml = Survey(
                    new CustomDataExtensions { Description = "Note", valueType = CustomDataExtensions.datatypes.numberField, value = "5" }) })
            }).ToArray());
        }

        [Fact]
        public void BrowseLayouts_ShowsTheRibbonAndOneButtonPerLayoutThatLoadsIt()
        {
            Ui.Run(() =>
            {
                OneSurvey();
                Form host = Ui.Show(new DashboardToShow());

                foreach (string caption in new[] { "Export", "Designer", "Externes Dashboard laden", "Auslastungsdaten laden", "Statistik Daten laden", "Fragebogen Stammdaten" })
                    Assert.NotNull(Ui.Button(host, caption));
                Assert.Equal(new[] { "Hauptmenü", "Daten nachladen" }, Ui.All<TabPage>(host).Select(p => p.Text));
                // Layout buttons sit in the ribbon group captioned "Layouts", captioned with the
                // file name including ".xml".
                Assert.Contains(Ui.All<GroupBox>(host), g => g.Text == "Layouts" && Ui.Button(g, "Umfrageauswertung.xml") != null);

                Ui.Click(host, "Umfrageauswertung.xml");

                Assert.Equal("Umfrageauswertung", Ui.All<DashboardViewer>(host).Single().Dashboard.Title);
                Assert.Single(Ui.Rows(host, "Object Data Source 2"));
            });
        }

        [Fact]
        public void OpenLayoutByName_HidesTheRibbonLoadsTheLayoutWithTheThreadsCurrency()
        {
            Ui.Run(() =>
            {
                OneSurvey();
                // The culture is set before the host is built, because the test expects the loaded
                // dashboard to take its currency culture from it.
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-CH");
                Form host = Ui.Show(new DashboardToShow("Umfrageauswertung"));

                Assert.False(Ui.All<RibbonControl>(host).Single().Visible);
                DashboardViewer viewer = Ui.All<DashboardViewer>(host).Single();
                Assert.Equal("de-CH", viewer.Dashboard.CurrencyCultureName);
                Assert.Equal("Umfrageauswertung", viewer.Dashboard.Title);
                surveyDataStatistics row = (surveyDataStatistics)Ui.Rows(host, "Object Data Source 2").Cast<object>().Single();
                Assert.Equal(5m, row.numberValues);
            });
        }
    }
}
