using System;
using System.Collections.Generic;
using DevExpress.Xpo;

namespace K3Daten.Data
{
    /// <summary>Loads the cash dates (finance data) of the courses.</summary>
    public class CashLoaders
    {
        static readonly CashLoaders instance = new CashLoaders();

        public static CashLoaders Instance()
        {
            return instance;
        }

        public List<cashTermineWrapper> cashWrapperList { get; } = new List<cashTermineWrapper>();

        /// <summary>Adds one row per cash date within [from, to]; with reload the list is emptied first.</summary>
        public void loadCashTermine(DateTime from, DateTime to, bool reload)
        {
            if (reload)
                cashWrapperList.Clear();
            foreach (tblCashTermine termin in new XPQuery<tblCashTermine>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork()))
                if (termin.Datum >= from && termin.Datum <= to)
                    cashWrapperList.Add(new cashTermineWrapper
                    {
                        Datum = termin.Datum,
                        Betrag = termin.Betrag,
                        Kursnummer = termin.Kurs?.Kursnummer,
                        Kursname = termin.Kurs?.DisplayedKursName
                    });
        }
    }

    /// <summary>One cash date of a course, as the finance source shows it.</summary>
    public class cashTermineWrapper
    {
        public static List<cashTermineWrapper> cashWrapperList => CashLoaders.Instance().cashWrapperList;

        public DateTime Datum { get; set; }
        public decimal Betrag { get; set; }
        public string Kursnummer { get; set; }
        public string Kursname { get; set; }
    }
}
