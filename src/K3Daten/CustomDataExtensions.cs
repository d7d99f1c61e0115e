using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace K3Daten
{
    /// <summary>One field of a survey: its question, its type, the offered options and the answer.</summary>
    public class CustomDataExtensions
    {
        public enum datatypes
        {
            TableGroup, DateTime, TextMultilined, TextSingleLined, Double, WholeNumber, Bool,
            timstampField, datetimeField, listOfValues, multiselectionList, numberField, generalNumberField, boolField
        }

        public string Description { get; set; }
        public string DescriptionEN { get; set; }
        public string DescriptionFR { get; set; }
        public string DescriptionIT { get; set; }
        public datatypes valueType { get; set; }
        public bool isMutliSelectable { get; set; }
        /// <summary>The offered options, separated by ';'.</summary>
        public string listItems { get; set; }
        public object value { get; set; }

        [XmlIgnore]
        public List<string> getListValues => Split(listItems);

        /// <summary>The chosen options: the answer split by ';'.</summary>
        [XmlIgnore]
        public List<string> getSelectedListValues => Split(value?.ToString());

        static List<string> Split(string text)
        {
            return (text ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }
    }
}
