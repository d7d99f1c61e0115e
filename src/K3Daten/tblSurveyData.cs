/*
 * A persistent survey row whose answers are stored as XML, which getSurveyData deserializes into a
 * SurveyContent of fields.
 */
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using DevExpress.Xpo;

namespace K3Daten
{
    /// <summary>One survey filled in for a course, its answers stored as XML (see SurveyContent).</summary>
    public class tblSurveyData : XPLiteObject
    {
        public tblSurveyData(Session session) : base(session) { }

        public tblKursTimelineMainEntry CourseGuid { get; set; }
        public string ParticipantGuid { get; set; }
        public bool HasFilledSurveyData { get; set; }
        public string SurveyDataXml { get; set; }

        public SurveyContent getSurveyData()
        {
            // Null or empty XML gives an empty SurveyContent, so callers loop over zero fields
            // instead of failing.
            if (string.IsNullOrEmpty(SurveyDataXml))
                return new SurveyContent();
            // XmlSerializer reports malformed XML by throwing InvalidOperationException.
            using (StringReader reader = new StringReader(SurveyDataXml))
                return (SurveyContent)new XmlSerializer(typeof(SurveyContent)).Deserialize(reader);
        }
    }

    public class SurveyContent
    {
        /// <summary>
        /// Starts as an empty list, so a document without this element still yields a non-null
        /// list.
        /// </summary>
        public BindingList<CustomDataExtensions> CustomerSurveyData { get; set; } = new BindingList<CustomDataExtensions>();
    }
}
