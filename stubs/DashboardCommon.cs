// Stand-in for DevExpress.DashboardCommon (not served by any registry): only the types and members
// that src/ uses. A layout file is the stand-in's own plain XML:
//   <Dashboard Title="..."><DataSource Name="Object Data Source 2" /></Dashboard>
using System.Collections.ObjectModel;
using System.Xml.Linq;

namespace DevExpress.DashboardCommon
{
    public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);

    public class DataLoadingEventArgs : System.EventArgs
    {
        public DataLoadingEventArgs(string dataSourceName)
        {
            DataSourceName = dataSourceName;
        }

        public string DataSourceName { get; }
        public object Data { get; set; }
    }

    public class DashboardObjectDataSource
    {
        public string Name { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    /// <summary>Names a source added without a name "Object Data Source N", N its position from 1.</summary>
    public class DataSourceCollection : Collection<DashboardObjectDataSource>
    {
        protected override void InsertItem(int index, DashboardObjectDataSource item)
        {
            if (string.IsNullOrEmpty(item.Name))
                item.Name = "Object Data Source " + (index + 1);
            base.InsertItem(index, item);
        }
    }

    public class Dashboard
    {
        public string Title { get; set; }
        public DataSourceCollection DataSources { get; } = new DataSourceCollection();
        public string CurrencyCultureName { get; set; }

        public void LoadFromXml(string fileName)
        {
            XElement layout = XDocument.Load(fileName).Root;
            Title = (string)layout.Attribute("Title");
            DataSources.Clear();
            foreach (XElement source in layout.Elements("DataSource"))
                DataSources.Add(new DashboardObjectDataSource { Name = (string)source.Attribute("Name") });
        }
    }
}
