using System;
using System.Collections.Generic;

namespace KursOrganizer
{
    /// <summary>One participant of a course, as the attendance (course utilisation) source shows it.</summary>
    public class anwesenheitsWrapper
    {
        public static List<anwesenheitsWrapper> AnwesenheitsList => K3Daten.Data.centralTempDataStore.Instance().AnwesenheitsList;

        public string Kursnummer { get; set; }
        public string Kursname { get; set; }
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }
        public string ParticipantGuid { get; set; }
    }
}
