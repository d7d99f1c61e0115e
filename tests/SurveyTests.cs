/*
 * Tests that survey answers, stored as serialized XML in tblSurveyData rows, are turned into rows
 * of the central store's statistics lists by the viewer, by the designer and by their buttons.
 * Each test writes the courses and some survey rows through Data.Use, which also empties the
 * stores, and then opens a window on the Ui thread. It then checks that the grid named after a
 * data source is bound to the very list in centralTempDataStore, and checks the rows built from
 * each question. Field and SurveyRow build the input, and Rows reads the store's list back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Xpo;
using K3Daten;
using K3Daten.Data;
using Xunit;
using static K3Dashboard.Tests.Data;
using T = K3Daten.CustomDataExtensions.datatypes;

namespace K3Dashboard.Tests
{
    public class SurveyTests
    {
        /// <summary>
        /// isMutliSelectable is set exactly when listItems is given, and the tests expect such a
        /// field to be split into one row per offered option.
        /// </summary>
        static CustomDataExtensions Field(string description, T type, string value, string listItems = null)
        {
            return new CustomDataExtensions { Description = description, valueType = type, value = value, listItems = listItems, isMutliSelectable = listItems != null };
        }

        /// <summary>
        /// The fields are serialized by Data.Survey into the SurveyDataXml attribute, and filled
        /// becomes HasFilledSurveyData, which the designer test shows decides whether the row is
        /// used.
        /// </summary>
        static System.Xml.Linq.XElement SurveyRow(Guid course, string participant, bool filled, params CustomDataExtensions[] fields)
        {
            return Row("tblSurveyData", new { CourseGuid = course, ParticipantGuid = participant, HasFilledSurveyData = filled, SurveyDataXml = Survey(fields) });
        }

        /// <summary>
        /// This is a property, so each access reads the singleton's list again, and Assert.Same
        /// against a grid's DataSource proves the grid shows that list itself, not a copy.
        /// </summary>
        static List<surveyDataStatistics> Rows => centralTempDataStore.Instance().dataToDisplayFromSurveys;

        [Fact]
        public void Viewer_BuildsOneRowPerAnswerAndPerOfferedOption()
        {
            Ui.Run(() =>
            {
                // The second survey row is unfilled and has an empty participant, yet the viewer
                // still builds its "Gut" row, giving six rows in all.
                Use(Courses().Concat(new[]
                {
                    SurveyRow(CourseA, "p-1", true, Field("Essen", T.multiselectionList, "Mittag", "Mittag;Abend"), Field("Note", T.numberField, "5"),
                        Field("Am", T.datetimeField, "2026-01-02"), Field("Gut", T.boolField, "Ja"), Field("Erfasst", T.timstampField, "2026-01-02")),
                    SurveyRow(CourseB, "", false, Field("Gut", T.boolField, "Nein")),
                }).ToArray());

                Form host = Ui.Show(new DashboardToShow("Umfrageauswertung"));

                Assert.Same(Rows, Ui.Rows(host, "Object Data Source 2"));
                // "Essen" with options "Mittag;Abend" becomes "Essen - Mittag" and "Essen -
                // Abend", while the timestamp field "Erfasst" gets no row in the viewer.
                Assert.Equal(new[] { "Essen - Mittag", "Essen - Abend", "Note", "Am", "Gut", "Gut" }, Rows.Select(r => r.Description));
                Assert.Equal(("Mittag", "Mittag"), (Rows[0].value, Rows[0].stringValues));
                // Only the row of the chosen option carries the answer, but both rows carry the
                // split option list.
                Assert.Equal((null, null), (Rows[1].value, Rows[1].stringValues));
                Assert.Equal(new[] { "Mittag", "Abend" }, Rows[1].multiListItems);
                Assert.Equal(5m, Rows[2].numberValues);
                Assert.Equal(new DateTime(2026, 1, 2), Rows[3].dateTimeValues);
                Assert.Equal((true, false), (Rows[4].boolValues, Rows[5].boolValues));
                // internalID counts survey rows from zero, so the second survey row gives 1, while
                // an empty participant leaves CustomerRepGuid as the row's position counted from
                // one, here "2".
                Assert.Equal(("p-1", "xx+1", 0), (Rows[0].CustomerRepGuid, Rows[0].CustomerName, Rows[0].internalID));
                Assert.Equal(("2", "xx+2", 1), (Rows[5].CustomerRepGuid, Rows[5].CustomerName, Rows[5].internalID));
                // Use resets the first-date flag to false, so all leaders appear in date order,
                // each followed by " - ".
                Assert.Equal(("A1 - A2 - B - ", "E-1", "Sprachen"), (Rows[0].CourseleaderName, Rows[0].Kursnummer, Rows[0].CourseCategory));
            });
        }

        [Fact]
        public void CourseLeaders_AllInDateOrderOrOnlyThoseOfTheFirstDate()
        {
            // Course A is read through a UnitOfWork on the layer that Use returns. A1 and A2 share
            // the first date and B comes a week before now, so false gives all three in that order
            // and true gives only A1 and A2.
            tblKursTimelineMainEntry course = new XPQuery<tblKursTimelineMainEntry>(new UnitOfWork(Use(Courses()))).Single(c => c.GuidKursID == CourseA);

            Assert.Equal(new[] { "A1", "A2", "B" }, CourseleaderHelpers.getCourseleaderNamesOfOneCourse(course, false));
            Assert.Equal(new[] { "A1", "A2" }, CourseleaderHelpers.getCourseleaderNamesOfOneCourse(course, true));
        }

        [Fact]
        public void Designer_BuildsRowsOfFilledSurveysOnly_ItsButtonRebuildsThem()
        {
            Ui.Run(() =>
            {
                // The designer input uses the other set of datatypes: TableGroup gets no row, and
                // TextSingleLined with a list is still split per option, because Field sets
                // isMutliSelectable. The unfilled course B row gets no row at all.
                Use(Courses().Concat(new[]
                {
                    SurveyRow(CourseA, "", true, Field("Teil 1", T.TableGroup, null), Field("Essen", T.TextSingleLined, "Abend", "Mittag;Abend"),
                        Field("Note", T.WholeNumber, "4"), Field("Gut", T.Bool, "Ja"), Field("Am", T.DateTime, null), Field("Erfasst", T.timstampField, "x")),
                    SurveyRow(CourseB, "p-2", false, Field("Note", T.WholeNumber, "1")),
                }).ToArray());
                // This must follow Use, which resets the flag to false. With the flag set,
                // CourseleaderName holds only A1 and A2.
                MITETOR.classes.publicProperties.Instance().PropertiesClass.zeigeNurKursleiterDesErstenKursTerminsImWeb = true;
                // Three boxes titled "Frage" are answered No, in the order they appear.
                Ui.Answer("Frage", DialogResult.No, DialogResult.No, DialogResult.No);
                Form designer = new DashBoard();
                designer.Show();

                Ui.Click(designer, "Daten neu laden");

                Assert.Same(Rows, Ui.Rows(designer, "Object Data Source 2"));
                // Unlike in the viewer, the timestamp field "Erfasst" gets a row here, and "Am",
                // whose value is null, keeps a null date.
                Assert.Equal(new[] { "Essen - Mittag", "Essen - Abend", "Note", "Gut", "Am", "Erfasst" }, Rows.Select(r => r.Description));
                Assert.Equal((null, null), (Rows[0].value, Rows[0].stringValues));
                Assert.Equal(("Abend", "Abend"), (Rows[1].value, Rows[1].stringValues));
                Assert.Equal((4m, true, (DateTime?)null), (Rows[2].numberValues, Rows[3].boolValues, Rows[4].dateTimeValues));
                Assert.Equal(("1", "xx+1", "A1 - A2 - "), (Rows[0].CustomerRepGuid, Rows[0].CustomerName, Rows[0].CourseleaderName));

                // A second build by "Statistik laden" gives the same six rows, not twelve, so the
                // list is rebuilt rather than appended to.
                Ui.Click(designer, "Statistik laden");
                Assert.Equal(new[] { "Essen - Mittag", "Essen - Abend", "Note", "Gut", "Am", "Erfasst" }, Rows.Select(r => r.Description));
            });
        }

        [Fact]
        public void ParticipantStatistics_AreBuiltByBothButtonsAndShownBySource7()
        {
            Ui.Run(() =>
            {
                // Only the first row is both filled and tied to a participant. Its TableGroup and
                // timestamp fields give no row, so exactly one statistic, "Note", is expected.
                Use(Courses().Concat(new[]
                {
                    SurveyRow(CourseA, "p-1", true, Field("Teil", T.TableGroup, null), Field("Note", T.numberField, "5"), Field("Erfasst", T.timstampField, "x")),
                    SurveyRow(CourseA, "", true, Field("Note", T.numberField, "3")),
                    SurveyRow(CourseA, "p-3", false, Field("Note", T.numberField, "1")),
                }).ToArray());
                // The list is read once, so Clear and the later Assert.Single act on the same
                // instance that the grid is checked against.
                List<surveyDataStatisticsParticipantsExtension> rows = centralTempDataStore.Instance().dataToDisplayFromParticipantsSurveys;
                Form host = Ui.Show(new DashboardToShow());

                Ui.Click(host, "Fragebogen Stammdaten");
                surveyDataStatisticsParticipantsExtension row = rows.Single();
                Assert.Equal(("p-1", "E-1", "Englisch", "Note", "5"), (row.ParticipantGuid, row.Kursnummer, row.Kursname, row.Description, row.value));

                Ui.LoadLayout(host, Layout("Objekt als Datenquelle 7"));
                Assert.Same(rows, Ui.Rows(host, "Objekt als Datenquelle 7"));

                // Emptying the list first means Assert.Single proves that the designer's button
                // filled it again.
                rows.Clear();
                Ui.Answer("Frage", DialogResult.No);
                Form designer = new DashBoard();
                designer.Show();
                Ui.Click(designer, "Teilnehmerstatistik laden");
                Assert.Single(rows);
            });
        }
    }
}
