/*
 * Row types that the dashboard data sources bind to. Each type's static dataToDisplay property
 * returns the list held by centralTempDataStore, which the load methods clear and refill in place,
 * so a reader always gets the current rows.
 */
using System;
using System.Collections.Generic;

namespace K3Daten
{
    /// <summary>One row of the survey statistics: one answered field of one survey (or one offered option of it).</summary>
    public class surveyDataStatistics
    {
        public static List<surveyDataStatistics> dataToDisplay => Data.centralTempDataStore.Instance().dataToDisplayFromSurveys;

        public string CourseleaderName { get; set; }
        public string CustomerRepGuid { get; set; }
        public string CustomerName { get; set; }
        public string Description { get; set; }
        public string DescriptionEN { get; set; }
        public string DescriptionFR { get; set; }
        public string DescriptionIT { get; set; }
        public string Kursname { get; set; }
        public string Kursnummer { get; set; }
        public string CourseCategory { get; set; }
        public string CourseGroupingDetailed { get; set; }
        public string kursGruppe { get; set; }
        /// <summary>
        /// The offered options, separated by ';', in the same form as
        /// CustomDataExtensions.listItems.
        /// </summary>
        public string listItems { get; set; }
        public string stringValues { get; set; }
        /// <summary>
        /// The typed value columns are nullable, so a row can leave empty the ones that do not
        /// match its valueType.
        /// </summary>
        public decimal? numberValues { get; set; }
        public bool? boolValues { get; set; }
        public DateTime? dateTimeValues { get; set; }
        public object value { get; set; }
        public CustomDataExtensions.datatypes valueType { get; set; }
        public bool isMutliSelectable { get; set; }
        public int internalID { get; set; }
        /// <summary>
        /// Get-only and created empty for each row, so it is never null; callers fill it by adding
        /// items.
        /// </summary>
        public List<string> multiListItems { get; } = new List<string>();
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    /// <summary>One answered field of a survey that names its participant.</summary>
    public class surveyDataStatisticsParticipantsExtension
    {
        /// <summary>
        /// Filled by createParticipantsRelatedSurveyData with one row per answered field.
        /// </summary>
        public static List<surveyDataStatisticsParticipantsExtension> dataToDisplay => Data.centralTempDataStore.Instance().dataToDisplayFromParticipantsSurveys;

        public string ParticipantGuid { get; set; }
        public string Kursnummer { get; set; }
        public string Kursname { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The answer is copied unconverted from the field's value, so its runtime type depends on
        /// what the XML held.
        /// </summary>
        public object value { get; set; }
    }
}
