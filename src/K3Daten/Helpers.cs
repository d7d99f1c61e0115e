using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.Xpo;

namespace K3Daten
{
    public class globaleWerte
    {
        static readonly globaleWerte instance = new globaleWerte();

        public static globaleWerte Instance()
        {
            return instance;
        }

        public dbConnector dbConnect { get; } = new dbConnector();
    }

    public class dbConnector
    {
        /// <summary>A new unit of work on the data layer the host program set.</summary>
        public UnitOfWork GetNewUnitOfWork()
        {
            return new UnitOfWork(XpoDefault.DataLayer);
        }
    }

    public static class TranslationStrings
    {
        public static string TLS_MessageBoxTitleQ = "Frage";
    }

    public class CProperties
    {
        public enum finanzdatenLadenMitJahresverhalten { Ersterklaerung }

        public finanzdatenLadenMitJahresverhalten FinanzdatenPerJahrAlsStandardLaden { get; set; }
        public bool zeigeNurKursleiterDesErstenKursTerminsImWeb { get; set; }
    }

    public static class streamHelper
    {
        /// <summary>The folder the assembly was loaded from (a shadow copy's original folder).</summary>
        public static string AssemblyDirectory => Path.GetDirectoryName(Uri.UnescapeDataString(new UriBuilder(typeof(streamHelper).Assembly.CodeBase).Path));
    }

    public static class CourseleaderHelpers
    {
        /// <summary>
        /// The leader names of the course's dates in date order, each once; with onlyFirstDate those
        /// of the earliest date only.
        /// </summary>
        public static List<string> getCourseleaderNamesOfOneCourse(tblKursTimelineMainEntry course, bool onlyFirstDate)
        {
            List<tblKursTermineKursleiter> leaders = new XPQuery<tblKursTermineKursleiter>(course.Session)
                .Where(l => l.Kurs == course).OrderBy(l => l.Termin).ToList();
            if (onlyFirstDate && leaders.Count > 0)
                leaders = leaders.Where(l => l.Termin == leaders[0].Termin).ToList();
            return leaders.Select(l => l.KursleiterName).Distinct().ToList();
        }
    }
}
