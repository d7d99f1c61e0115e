/*
 * XPO persistent classes for the course tables. Each derives from XPLiteObject and takes the
 * Session that XPO loads it through. Reference properties such as Kurs link rows to a course, and
 * the loaders follow these links to copy the course number, name and times into display rows.
 */
using System;
using DevExpress.Xpo;

namespace K3Daten
{
    public class tblKursPool : XPLiteObject
    {
        public tblKursPool(Session session) : base(session) { }

        /// <summary>
        /// Key marks the column XPO uses to identify the row.
        /// </summary>
        [Key]
        public int KursID { get; set; }
        public string CourseCategory { get; set; }
        public string CourseGroupingDetail { get; set; }
        public string Kursgruppe { get; set; }
    }

    public class tblKursTimelineMainEntry : XPLiteObject
    {
        public tblKursTimelineMainEntry(Session session) : base(session) { }

        [Key]
        public Guid GuidKursID { get; set; }
        public string DisplayedKursName { get; set; }
        public string Kursnummer { get; set; }
        /// <summary>
        /// A reference to the pool entry that holds the course's category and grouping.
        /// </summary>
        public tblKursPool KursIDReftblKursPool { get; set; }
        /// <summary>
        /// loadAnwesenheiten compares this against a one-year window ending now.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
    }

    /// <summary>One leader of one date of a course; a date with two leaders has two rows.</summary>
    public class tblKursTermineKursleiter : XPLiteObject
    {
        public tblKursTermineKursleiter(Session session) : base(session) { }

        public tblKursTimelineMainEntry Kurs { get; set; }
        /// <summary>
        /// CourseleaderHelpers orders leaders by this value and treats the leaders whose value
        /// equals the earliest one as the first date's leaders.
        /// </summary>
        public DateTime Termin { get; set; }
        public string KursleiterName { get; set; }
    }

    public class tblNMKurseTeilnehmer : XPLiteObject
    {
        public tblNMKurseTeilnehmer(Session session) : base(session) { }

        [Key]
        public int AutoIDNMKursTeilnehmer { get; set; }
        /// <summary>
        /// A participant row whose Kurs is null is skipped by loadAnwesenheiten.
        /// </summary>
        public tblKursTimelineMainEntry Kurs { get; set; }
        public string ParticipantGuid { get; set; }
    }

    public class tblCashTermine : XPLiteObject
    {
        public tblCashTermine(Session session) : base(session) { }

        /// <summary>
        /// CashLoaders compares this against its from and to dates, both inclusive.
        /// </summary>
        public DateTime Datum { get; set; }
        public decimal Betrag { get; set; }
        public tblKursTimelineMainEntry Kurs { get; set; }
    }

    /// <summary>
    /// This class and the ones below declare only their key column here.
    /// </summary>
    public class ModificationInfo : XPLiteObject
    {
        public ModificationInfo(Session session) : base(session) { }

        [Key]
        public int ID { get; set; }
    }

    public class tblTarifeTeilnehmer : XPLiteObject
    {
        public tblTarifeTeilnehmer(Session session) : base(session) { }

        [Key]
        public int AutoIDNMTeilnehmerTarife { get; set; }
    }

    public class tblOrders : XPLiteObject
    {
        public tblOrders(Session session) : base(session) { }

        [Key]
        public int Id { get; set; }
    }

    public class Projects : XPLiteObject
    {
        public Projects(Session session) : base(session) { }

        [Key]
        public int ProjectID { get; set; }
    }

    public class ProjectsTimeSpendings : XPLiteObject
    {
        public ProjectsTimeSpendings(Session session) : base(session) { }

        [Key]
        public int TimeID { get; set; }
    }

    public class ProjectBaseTemplate : XPLiteObject
    {
        public ProjectBaseTemplate(Session session) : base(session) { }

        [Key]
        public int BaseID { get; set; }
    }
}
