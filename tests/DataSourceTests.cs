/*
 * Tests that the dashboard viewer and designer give each object data source its data, that the
 * cash loader keeps a date range, and that the answers to the boxes captioned "Frage" decide what
 * finance and attendance data get loaded and whether a WaitForm1 is shown and then closed. Each
 * test first sets its rows with Use and the row builders of Data. Most tests then drive the forms
 * through the Ui helpers, passing the answers to Ui.Answer before the action whose boxes they
 * answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using K3Daten;
using K3Daten.Data;
using KursOrganizer;
using Xunit;
using static K3Dashboard.Tests.Data;

namespace K3Dashboard.Tests
{
    public class DataSourceTests
    {
        [Fact]
        public void Viewer_GivesEachSourceItsDataByEnglishOrGermanName()
        {
            Ui.Run(() =>
            {
                Use(Tables());
                Form host = Ui.Show(new DashboardToShow());

                // The layout mixes English and German source names and leaves out sources 2 and 7.
                // Every named source must still get its data, so both ways of naming lead to the
                // same sources.
                Ui.LoadLayout(host, Layout("Object Data Source 1", "Objekt als Datenquelle 3", "Object Data Source 4", "Objekt als Datenquelle 5", "Object Data Source 6",
                    "Object Data Source 8", "Objekt als Datenquelle 9", "Object Data Source 10", "Object Data Source 11", "Object Data Source 12"));

                // Assert.Same means sources 1 and 3 receive the loaders' own lists, not copies.
                // The other sources are checked only by their row count of 2.
                Assert.Same(CashLoaders.Instance().cashWrapperList, Ui.Rows(host, "Object Data Source 1"));
                Assert.Same(centralTempDataStore.Instance().AnwesenheitsList, Ui.Rows(host, "Objekt als Datenquelle 3"));
                foreach (string name in new[] { "Object Data Source 4", "Objekt als Datenquelle 5", "Object Data Source 6", "Object Data Source 8", "Objekt als Datenquelle 9", "Object Data Source 10", "Object Data Source 11", "Object Data Source 12" })
                    Assert.Equal(2, Ui.Rows(host, name).Count);
                Assert.IsType<tblKursTimelineMainEntry>(Ui.Rows(host, "Object Data Source 12")[0]);
            });
        }

        [Fact]
        public void Designer_GivesEachSourceItsDataByName()
        {
            Ui.Run(() =>
            {
                Use(Tables());
                Form host = Ui.Show(new DashboardToShow());
                // Three No answers are given before the click that opens the designer and the
                // reload click.
                Ui.Answer("Frage", DialogResult.No, DialogResult.No, DialogResult.No);
                Ui.Click(host, "Designer");
                DashBoard designer = Application.OpenForms.OfType<DashBoard>().Single();

                Ui.Click(designer, "Daten neu laden");

                Assert.Same(CashLoaders.Instance().cashWrapperList, Ui.Rows(designer, "Object Data Source 1"));
                Assert.Same(centralTempDataStore.Instance().AnwesenheitsList, Ui.Rows(designer, "Object Data Source 3"));
                // In the designer, after these No answers, source 4 gets no data at all, while the
                // viewer above gave it two rows.
                Assert.Null(Ui.Rows(designer, "Object Data Source 4"));
                Assert.IsType<List<tblNMKurseTeilnehmer>>(Ui.Rows(designer, "Object Data Source 8"));
                foreach (int n in new[] { 5, 6, 8, 9, 10, 11, 12 })
                    Assert.Equal(2, Ui.Rows(designer, "Object Data Source " + n).Count);
            });
        }

        [Fact]
        public void LoadCashTermine_KeepsTheDatesWithinTheRangeAndEmptiesTheListOnlyOnReload()
        {
            // Four dates are stored: one second before from, from, to, and one second after to. A
            // load with true keeps only from and to, so the range includes both ends. A load with
            // false does not empty the list and adds the same two again, giving 4; the next load
            // with true empties it first, giving 2.
            DateTime from = new DateTime(2026, 1, 1), to = new DateTime(2026, 12, 31);
            Use(Courses().Concat(new[] { from.AddSeconds(-1), from, to, to.AddSeconds(1) }
                .Select(d => Row("tblCashTermine", new { Datum = d, Betrag = 100.5m, Kurs = CourseA }))).ToArray());
            CashLoaders loader = CashLoaders.Instance();

            loader.loadCashTermine(from, to, true);
            Assert.Equal(new[] { from, to }, loader.cashWrapperList.Select(c => c.Datum));
            // Each kept entry takes its number and name from course A and its amount unchanged.
            Assert.All(loader.cashWrapperList, c => Assert.Equal(("E-1", "Englisch", 100.5m), (c.Kursnummer, c.Kursname, c.Betrag)));

            loader.loadCashTermine(from, to, false);
            Assert.Equal(4, loader.cashWrapperList.Count);
            loader.loadCashTermine(from, to, true);
            Assert.Equal(2, loader.cashWrapperList.Count);
        }

        [Fact]
        public void OpeningTheDesigner_AsksForFinanceData_YesLoadsAllBehindTheWaitForm_NoLoadsNothing()
        {
            Ui.Run(() =>
            {
                // DateTime.MinValue and MaxValue lie outside any sensible range, so a count of 2
                // after Yes shows that Yes loads every finance row.
                WatchingDataLayer layer = Use(Courses().Concat(new[] { DateTime.MinValue, DateTime.MaxValue }
                    .Select(d => Row("tblCashTermine", new { Datum = d, Betrag = 1m, Kurs = CourseB }))).ToArray());
                Ui.Answer("Frage", DialogResult.Yes);
                // Only constructing the designer must ask the question; the form is disposed
                // without ever being shown.
                new DashBoard().Dispose();

                Assert.Equal(2, CashLoaders.Instance().cashWrapperList.Count);
                // The watching layer records the texts set on the wait form, and afterwards no
                // WaitForm1 may still be visible.
                Assert.Contains("Die Finanzdaten müssen nachgeladen werden. Bitte gedulden Sie sich einen Augenblick", layer.WaitFormTexts);
                Assert.DoesNotContain(Application.OpenForms.OfType<WaitForm1>(), f => f.Visible);

                // Use with no rows and a No answer must leave the cash list empty.
                Use();
                Ui.Answer("Frage", DialogResult.No);
                new DashBoard().Dispose();
                Assert.Empty(CashLoaders.Instance().cashWrapperList);
            });
        }

        [Fact]
        public void LoadAttendance_Yes_LoadsCoursesOfTheLastYearAndRebuildsSurveysBehindTheWaitForm_No_OnlyReloads()
        {
            Ui.Run(() =>
            {
                // An extra participant of course B with the guid "old" and one filled survey for
                // course A, whose number field holds "5", are added to the usual tables.
                WatchingDataLayer layer = Use(Tables().Concat(new[]
                {
                    Row("tblNMKurseTeilnehmer", new { AutoIDNMKursTeilnehmer = 3, Kurs = CourseB, ParticipantGuid = "old" }),
                    Row("tblSurveyData", new { CourseGuid = CourseA, ParticipantGuid = "p-1", HasFilledSurveyData = true, SurveyDataXml = Survey(new CustomDataExtensions { Description = "Note", valueType = CustomDataExtensions.datatypes.numberField, value = "5" }) }),
                }).ToArray());
                Form host = Ui.Show(new DashboardToShow());
                Ui.LoadLayout(host, Layout("Object Data Source 3"));
                DataGridView before = Ui.All<DataGridView>(host).Single();

                Ui.Answer("Frage", DialogResult.No);
                Ui.Click(host, "Auslastungsdaten laden");
                Assert.Empty(centralTempDataStore.Instance().AnwesenheitsList);
                // No still replaces the grid, so the layout is reloaded, yet the attendance list
                // stays empty.
                Assert.NotSame(before, Ui.All<DataGridView>(host).Single());

                // A dummy statistics entry is added first. After Yes a single entry with 5 must
                // remain, which shows that Yes rebuilds the survey statistics instead of adding to
                // them.
                centralTempDataStore.Instance().dataToDisplayFromSurveys.Add(new surveyDataStatistics());
                Ui.Answer("Frage", DialogResult.Yes);
                Ui.Click(host, "Auslastungsdaten laden");
                // Only p-1 and p-2 are loaded; the participant "old" of course B is left out.
                Assert.Equal(new[] { "p-1", "p-2" }, centralTempDataStore.Instance().AnwesenheitsList.Select(a => a.ParticipantGuid));
                Assert.Equal("E-1", centralTempDataStore.Instance().AnwesenheitsList[0].Kursnummer);
                Assert.Equal(5m, centralTempDataStore.Instance().dataToDisplayFromSurveys.Single().numberValues);
                Assert.NotEmpty(layer.WaitFormTexts);
                Assert.DoesNotContain(Application.OpenForms.OfType<WaitForm1>(), f => f.Visible);
                Assert.Equal(2, Ui.Rows(host, "Object Data Source 3").Count);
            });
        }

        [Fact]
        public void DesignerReload_Yes_LoadsAttendanceBehindTheWaitFormThenClosesIt()
        {
            Ui.Run(() =>
            {
                WatchingDataLayer layer = Use(Tables());
                // Of the three answers only the second is Yes, and the test expects the reload to
                // load attendance because of it.
                Ui.Answer("Frage", DialogResult.No, DialogResult.Yes, DialogResult.No);
                Form designer = new DashBoard();
                designer.Show();

                Ui.Click(designer, "Daten neu laden");

                Assert.Equal(2, centralTempDataStore.Instance().AnwesenheitsList.Count);
                Assert.NotEmpty(layer.WaitFormTexts);
                Assert.DoesNotContain(Application.OpenForms.OfType<WaitForm1>(), f => f.Visible);
                // Source 3 of the designer must show the two freshly loaded attendance rows.
                Assert.Equal(2, Ui.Rows(designer, "Object Data Source 3").Count);
            });
        }
    }
}
