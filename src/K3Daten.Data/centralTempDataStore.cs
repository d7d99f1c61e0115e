/*
 * Holds the row lists that the dashboards read, through one shared instance. Each load method
 * clears its list and refills it from a new unit of work. The row types expose these same list
 * objects through static properties, so a reload is visible to them without handing out a new
 * reference. dataToDisplayFromSurveys is not filled by the code here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using KursOrganizer;

namespace K3Daten.Data
{
    /// <summary>The rows the dashboards show, kept for the whole program.</summary>
    public class centralTempDataStore
    {
        static readonly centralTempDataStore instance = new centralTempDataStore();

        public static centralTempDataStore Instance()
        {
            return instance;
        }

        public List<surveyDataStatistics> dataToDisplayFromSurveys { get; } = new List<surveyDataStatistics>();
        public List<surveyDataStatisticsParticipantsExtension> dataToDisplayFromParticipantsSurveys { get; } = new List<surveyDataStatisticsParticipantsExtension>();
        public List<anwesenheitsWrapper> AnwesenheitsList { get; } = new List<anwesenheitsWrapper>();

        /// <summary>One row per course participant whose course started within the last year.</summary>
        public void loadAnwesenheiten()
        {
            // Now is read once, so both ends of the window use the same instant.
            DateTime now = DateTime.Now;
            // Clearing first keeps repeated loads from adding duplicate rows.
            AnwesenheitsList.Clear();
            foreach (tblNMKurseTeilnehmer participant in new XPQuery<tblNMKurseTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork()))
            {
                tblKursTimelineMainEntry course = participant.Kurs;
                // A participant with no course is skipped. Both bounds are inclusive, and courses
                // starting in the future are left out: a course that started 300 days ago is in,
                // one that started 400 days ago is out.
                if (course != null && course.StartTime >= now.AddYears(-1) && course.StartTime <= now)
                    AnwesenheitsList.Add(new anwesenheitsWrapper
                    {
                        Kursnummer = course.Kursnummer,
                        Kursname = course.DisplayedKursName,
                        StartTime = course.StartTime,
                        EndTime = course.EndTime,
                        ParticipantGuid = participant.ParticipantGuid
                    });
            }
        }

        /// <summary>
        /// One row per answered field (timestamp and table-group fields left out) of each filled
        /// survey that names its participant.
        /// </summary>
        public void createParticipantsRelatedSurveyData()
        {
            dataToDisplayFromParticipantsSurveys.Clear();
            // Only filled surveys that name a participant are used.
            foreach (tblSurveyData survey in new XPQuery<tblSurveyData>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork())
                .Where(s => s.HasFilledSurveyData && !string.IsNullOrEmpty(s.ParticipantGuid)))
            {
                // Each call deserializes the survey's XML afresh, and empty XML yields no fields,
                // so such a survey adds no rows.
                foreach (CustomDataExtensions field in survey.getSurveyData().CustomerSurveyData)
                {
                    // Timestamp and table-group fields carry no answer worth a row.
                    if (field.valueType == CustomDataExtensions.datatypes.timstampField || field.valueType == CustomDataExtensions.datatypes.TableGroup)
                        continue;
                    dataToDisplayFromParticipantsSurveys.Add(new surveyDataStatisticsParticipantsExtension
                    {
                        ParticipantGuid = survey.ParticipantGuid,
                        Kursnummer = survey.CourseGuid.Kursnummer,
                        Kursname = survey.CourseGuid.DisplayedKursName,
                        Description = field.Description,
                        value = field.value
                    });
                }
            }
        }
    }
}
