/*
 * Hosts a DevExpress dashboard designer inside a ribbon form and registers twelve object data
 * sources with it: financial appointments, survey statistics, attendance, modification info,
 * tariffs, orders, participant survey statistics, course participants, projects, project time
 * entries, project templates and course timeline entries. The constructor registers each source by
 * type only. The rows come later, when the designer raises its data loading event: that handler
 * returns either a list kept in the central temporary data store or a fresh XPO collection, and it
 * gives the modification info source no data. Survey rows are built on demand by createSurveyData,
 * which turns every filled survey into one statistics row per field or per list option. The reload
 * button can first load attendance data and then makes the designer reload, which runs the loading
 * handler again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using K3Daten;
using DevExpress.XtraEditors;
using DevExpress.XtraBars.Ribbon;
using DevExpress.DashboardCommon;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using System.Drawing.Drawing2D;
using K3Daten.Data;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using KursOrganizer;
using System.Linq.Expressions;

namespace K3Dashboard
{
    public partial class DashBoard : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Taken from the store's Instance accessor, the same accessor the loading handler uses for
        /// the attendance list that createDateBasedData fills through this field.
        /// </summary>
        private K3Daten.Data.centralTempDataStore data = K3Daten.Data.centralTempDataStore.Instance();
        /// <summary>
        /// Cache from a course GUID in string form to its course leader names, each followed by " -
        /// ". It lives as long as the form and is never cleared, so a later survey build reuses the
        /// names from the first build and only adds courses it has not seen.
        /// </summary>
        Dictionary<String, String> courseleadersNamesOfOneCourse = new Dictionary<string, string>();
        /// <summary>
        /// Question shown by the reload button; a Yes answer loads attendance data before the
        /// dashboard reloads.
        /// </summary>
        private static string TLS_Kursauslastungsdaten = "Möchten Sie auch die Kursauslastungsdaten laden?";

        private System.ComponentModel.IContainer components = null;

        public DashBoard()
        {
            InitializeComponent();
            this.LocalizeNow();


            // The first source is created here but only added after the optional finance load, so
            // it still becomes the first entry in the data source collection.
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            // Allows DevExpress deserialization to accept types from the assemblies that hold the
            // financial appointment classes; the loading handler repeats these registrations.
            DevExpress.Utils.DeserializationSettings.RegisterTrustedAssembly(typeof(tblCashTermine).Assembly);
            DevExpress.Utils.DeserializationSettings.RegisterTrustedAssembly(typeof(cashTermineWrapper).Assembly);

            // The form asks about loading financial data on opening only when the finance setting
            // has this value; any other setting skips the load here.
            if (MITETOR.classes.publicProperties.Instance().PropertiesClass.FinanzdatenPerJahrAlsStandardLaden == CProperties.finanzdatenLadenMitJahresverhalten.Ersterklaerung)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Möchten Sie finanzdaten laden?", "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The wait form is shown only if none is open yet, so the description below
                    // always has a form to go to.
                    if (!splashScreenManager1.IsSplashFormVisible)
                        splashScreenManager1.ShowWaitForm();
                    splashScreenManager1.SetWaitFormDescription("Die Finanzdaten müssen nachgeladen werden. Bitte gedulden Sie sich einen Augenblick");
                    // DateTime.MinValue to DateTime.MaxValue covers every date, so all financial
                    // appointments are loaded, synchronously, while the wait form is up.
                    K3Daten.Data.CashLoaders.Instance().loadCashTermine(DateTime.MinValue, DateTime.MaxValue, true);
                    splashScreenManager1.CloseWaitForm();
                }
            }

            //Kursfinanzdaten als Datenquelle
            objectDataSource.DataSource = typeof(cashTermineWrapper);
            // Only the type and a member name are set and no instance is attached, so the designer
            // sees the schema and gets the rows from the DataLoading handler.
            objectDataSource.DataMember = nameof(cashTermineWrapper.cashWrapperList);

            // Sources are added in a fixed order, and the numbered names in the loading handler
            // line up with this order, so inserting or moving an Add call here changes which data
            // each branch there delivers.
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSource);

            // Umfragedaten als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSource2 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSource2.DataSource = typeof(K3Daten.surveyDataStatistics);
            objectDataSource2.DataMember = nameof(K3Daten.surveyDataStatistics.dataToDisplay);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSource2);

            // Anwesenheitsdaten als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSource3 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSource3.DataSource = typeof(KursOrganizer.anwesenheitsWrapper);
            objectDataSource3.DataMember = nameof(KursOrganizer.anwesenheitsWrapper.AnwesenheitsList);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSource3);


            // Modificationinfo als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourcemodificationinfo = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourcemodificationinfo.DataSource = typeof(K3Daten.ModificationInfo);
            // Registered for its schema only; the loading handler assigns no data to the fourth
            // source.
            objectDataSourcemodificationinfo.DataMember = nameof(K3Daten.ModificationInfo.ID);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourcemodificationinfo);

            //tariffe als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourcetarife = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourcetarife.DataSource = typeof(K3Daten.tblTarifeTeilnehmer);
            objectDataSourcetarife.DataMember = nameof(K3Daten.tblTarifeTeilnehmer.AutoIDNMTeilnehmerTarife);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourcetarife);

            //Order als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceorder = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceorder.DataSource = typeof(K3Daten.tblOrders);
            objectDataSourceorder.DataMember = nameof(K3Daten.tblOrders.Id);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceorder);


            // Umfragedaten (Participant Extensions) als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSource4 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSource4.DataSource = typeof(K3Daten.surveyDataStatisticsParticipantsExtension);
            objectDataSource4.DataMember = nameof(K3Daten.surveyDataStatisticsParticipantsExtension.dataToDisplay);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSource4);

            //Teilnehmer Kursliste Auswertungen
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceCourceTeilnehmerList = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceCourceTeilnehmerList.DataSource = typeof(K3Daten.tblNMKurseTeilnehmer);
            objectDataSourceCourceTeilnehmerList.DataMember = nameof(K3Daten.tblNMKurseTeilnehmer.AutoIDNMKursTeilnehmer);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceCourceTeilnehmerList);

            //Pro-Base als Datenquelle

            //Projects
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceprojects = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceprojects.DataSource = typeof(K3Daten.Projects);
            objectDataSourceprojects.DataMember = nameof(K3Daten.Projects.ProjectID);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceprojects);

            //ProjectsTimeSpendings
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceprojectstimespendings = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceprojectstimespendings.DataSource = typeof(K3Daten.ProjectsTimeSpendings);
            objectDataSourceprojectstimespendings.DataMember = nameof(K3Daten.ProjectsTimeSpendings.TimeID);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceprojectstimespendings);

            // ProjectBaseTemplate
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceprojectstimespendingstemplates = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceprojectstimespendingstemplates.DataSource = typeof(K3Daten.ProjectBaseTemplate);
            objectDataSourceprojectstimespendingstemplates.DataMember = nameof(K3Daten.ProjectBaseTemplate.BaseID);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceprojectstimespendingstemplates);

            // Timeline als Datenquelle
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourcetimeline = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourcetimeline.DataSource = typeof(K3Daten.tblKursTimelineMainEntry);
            objectDataSourcetimeline.DataMember = nameof(K3Daten.tblKursTimelineMainEntry.GuidKursID);
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourcetimeline);

            // The data source wizard offers no new connections, so dashboards are built from the
            // object sources registered above.
            this.dashboardDesigner1.DataSourceWizardSettings.DisableNewConnections = true;
        }

        /// <summary>
        /// Raised by the designer for each object data source whose rows it needs. Every branch is
        /// a separate if on a distinct name, so only the matching branch sets e.Data, and a name
        /// with no branch that assigns data, such as the fourth, leaves e.Data unset.
        /// </summary>
        private void dashboardDesigner1_DataLoading(object sender, DataLoadingEventArgs e)
        {
            //Suche nach der ID der Daten Quelle
            //Zum Laden der Finanzdaten muss der String identisch sein wie auch die in der folgenden Zeile in der Abfrage.
            DevExpress.Utils.DeserializationSettings.RegisterTrustedAssembly(typeof(tblCashTermine).Assembly);
            // Repeated on every load, so the registration is in place whenever the designer asks
            // for data.
            DevExpress.Utils.DeserializationSettings.RegisterTrustedAssembly(typeof(cashTermineWrapper).Assembly);

            // Both the English and the German default name are checked because the name can appear
            // in either language; the single | evaluates both comparisons but gives the same
            // result as ||.
            if (e.DataSourceName == "Object Data Source 1" | e.DataSourceName == "Objekt als Datenquelle 1")
            {
                // Same prompt as in the constructor, so with this setting the user can be asked on
                // opening and again each time the finance source loads.
                if (MITETOR.classes.publicProperties.Instance().PropertiesClass.FinanzdatenPerJahrAlsStandardLaden == CProperties.finanzdatenLadenMitJahresverhalten.Ersterklaerung)
                {
                    if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Möchten Sie finanzdaten laden?", "Frage", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        if (!splashScreenManager1.IsSplashFormVisible)
                            splashScreenManager1.ShowWaitForm();
                        splashScreenManager1.SetWaitFormDescription("Die Finanzdaten müssen nachgeladen werden. Bitte gedulden Sie sich einen Augenblick");
                        K3Daten.Data.CashLoaders.Instance().loadCashTermine(DateTime.MinValue, DateTime.MaxValue, true);
                        splashScreenManager1.CloseWaitForm();
                    }
                }
                // Handed over whatever the answer was, so choosing No passes the list the cash
                // loader already holds.
                e.Data = K3Daten.Data.CashLoaders.Instance().cashWrapperList;
            }

            //Eigentlich erfolgt die Bestimmung der ID ja dynamisch über die längeren Strings. Allerdings will ich die Abfrage auf Gleichheit nicht machen, da sonst eine
            // von der Sprache abhängige Logik benötigt wird. Mit dem einfachen IF könnte es auch z.B. die tableGruppen sein können.
            // Deshalb kann das Event mehrfach aufgerufen werden. Die rechte Spalte zeigt die Bezeichnung im Datasource-Panel
            // Object Data Source 1
            // Object Data Source 2
            // Object Data Source 3
            // Object Data Source 4
            // Object Data Source 5
            // .....
            // Objekt als Datenquelle 1
            // Objekt als Datenquelle 2
            // Objekt als Datenquelle 3
            // Objekt als Datenquelle 4
            // Objekt als Datenquelle 5

            if (e.DataSourceName == "Object Data Source 2" | e.DataSourceName == "Objekt als Datenquelle 2")
            {
                // Hier wird geprüft, ob die Daten zu Umfragen der Kurse schon zusammengestellt worden sind (durch ggf. durch 2-4)
                // Umfrageauswertung
                if (K3Daten.Data.centralTempDataStore.Instance().dataToDisplayFromSurveys.Count == 0)
                    createSurveyData();
                // The survey list is built only while it is empty, so later loads reuse it; if no
                // filled surveys exist it stays empty and every load queries the database again.
                e.Data = K3Daten.Data.centralTempDataStore.Instance().dataToDisplayFromSurveys;


            }
            // Passes the attendance list as it stands; it is filled by createDateBasedData through
            // the reload button, not here.
            if (e.DataSourceName == "Object Data Source 3" | e.DataSourceName == "Objekt als Datenquelle 3")
                e.Data = K3Daten.Data.centralTempDataStore.Instance().AnwesenheitsList;

            if (e.DataSourceName == "Object Data Source 4" || e.DataSourceName == "Objekt als Datenquelle 4")
            {
                //hier wurden vorher tblMahnungen geliefert. Da wir tblMahnungenNeu für das Mahnwesen nutzen, entfällt diese.


            }

            if (e.DataSourceName == "Object Data Source 5" || e.DataSourceName == "Objekt als Datenquelle 5")
            {
                // Each load opens a new unit of work and passes a live XPO collection of all
                // tariff rows, with no filter.
                XPCollection<tblTarifeTeilnehmer> tarife = new XPCollection<tblTarifeTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = tarife;
            }

            if (e.DataSourceName == "Object Data Source 6" || e.DataSourceName == "Objekt als Datenquelle 6")
            {
                // Same pattern as the tariffs: all orders through a new unit of work.
                XPCollection<tblOrders> orders = new XPCollection<tblOrders>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = orders;
            }

            // Umfrageauswertung Participants
            if (e.DataSourceName == "Object Data Source 7" || e.DataSourceName == "Objekt als Datenquelle 7")
                e.Data = K3Daten.Data.centralTempDataStore.Instance().dataToDisplayFromParticipantsSurveys;

            if (e.DataSourceName == "Object Data Source 8" || e.DataSourceName == "Objekt als Datenquelle 8")
            {
                //Teilnehmer Kursliste vertikal
                XPCollection<tblNMKurseTeilnehmer> teilnehmerkursliste = new XPCollection<tblNMKurseTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                // ToList reads all participant rows at once and passes a plain list, while the
                // other XPO branches pass the collection itself.
                e.Data = teilnehmerkursliste.ToList();
            }

            //ProActive
            //Projekte als Objekt
            if (e.DataSourceName == "Object Data Source 9" || e.DataSourceName == "Objekt als Datenquelle 9")
            {
                // Projects, time entries, templates and timeline entries below each get their own
                // new unit of work on every load.
                XPCollection<Projects> projectList = new XPCollection<Projects>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = projectList;
            }
            if (e.DataSourceName == "Object Data Source 10" || e.DataSourceName == "Objekt als Datenquelle 10")
            {
                XPCollection<ProjectsTimeSpendings> projectTimeSpendingList = new XPCollection<ProjectsTimeSpendings>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = projectTimeSpendingList;
            }
            if (e.DataSourceName == "Object Data Source 11" || e.DataSourceName == "Objekt als Datenquelle 11")
            {
                XPCollection<ProjectBaseTemplate> projectTimeSpendingTemplateList = new XPCollection<ProjectBaseTemplate>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = projectTimeSpendingTemplateList;
            }
            //TIMELINE
            if (e.DataSourceName == "Object Data Source 12" || e.DataSourceName == "Objekt als Datenquelle 12")
            {
                // All timeline entries, the same table createSurveyData reads to fill the course
                // leader cache.
                XPCollection<tblKursTimelineMainEntry> timelineList = new XPCollection<tblKursTimelineMainEntry>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = timelineList;
            }


            // Runs after every source load, so the designer is repainted once per source that is
            // loaded.
            this.dashboardDesigner1.Refresh();
        }

        /// <summary>
        /// Answering No skips the attendance load but still reloads the dashboard.
        /// </summary>
        private void barButtonItemREloadData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show(TLS_Kursauslastungsdaten, TranslationStrings.TLS_MessageBoxTitleQ,
                MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                createDateBasedData();
            }

            // Makes the designer request rows again through dashboardDesigner1_DataLoading; the
            // survey rows are reused there because their list is not empty.
            dashboardDesigner1.ReloadData();
        }

        private void createDateBasedData()
        {
            //laden im Designermodus von KursData geht nicht. In der Ausführung schon, dort kommen alle Daten des letzten Jahres. In Ausfolge löschen, da der Designer dann nur eine Ladezeit von wenigen Sek. benötigt und nicht 30-60 sek.
            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();
            // The finally closes the wait form even when loading throws, and the exception still
            // reaches the caller.
            try
            {
                data.loadAnwesenheiten();
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }
        }
        /// <summary>
        /// This builds one statistics row per answered survey field, or one row per list value when
        /// a field is multi-selectable and has more than one value. The rows replace those in the
        /// central dataToDisplayFromSurveys list.
        /// </summary>
        private void createSurveyData()
        {
            // Cleared first so a rebuild never adds to older rows.
            centralTempDataStore.Instance().dataToDisplayFromSurveys.Clear();
            // i counts processed surveys from 1, while countInternalIds counts from 0, so for the
            // third survey i is 3 and its rows get internalID 2.
            int i = 0;
            IEnumerable<tblSurveyData> listtoCheck = null;
            XPQuery<tblSurveyData> surveyList = new XPQuery<tblSurveyData>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
            // Passed unchanged to the course leader helper for every course.
            bool useCoursedata = MITETOR.classes.publicProperties.Instance().PropertiesClass.zeigeNurKursleiterDesErstenKursTerminsImWeb;

            XPQuery<tblKursTimelineMainEntry> kursTimelineList = new XPQuery<tblKursTimelineMainEntry>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
            // All timeline entries are read into memory before the loop, so the cache covers every
            // course that has one.
            List<tblKursTimelineMainEntry> courseTimeList = kursTimelineList.Select(c => c).ToList();
            foreach (tblKursTimelineMainEntry tblTimeLine in courseTimeList)
            {
                // A course already in the cache, from this build or an earlier one, is skipped and
                // its names are not read again.
                if(!courseleadersNamesOfOneCourse.ContainsKey(tblTimeLine.GuidKursID.ToString()))
                {
                    List<string> courseleaderList = CourseleaderHelpers.getCourseleaderNamesOfOneCourse(tblTimeLine, useCoursedata);         
                    string courseleaderNames = string.Empty;
                    foreach (string courseleader in courseleaderList)
                        courseleaderNames += courseleader+" - ";
                    // The ContainsKey check above keeps Add from meeting a duplicate key when
                    // several timeline entries share a course GUID.
                    courseleadersNamesOfOneCourse.Add(tblTimeLine.GuidKursID.ToString(), courseleaderNames);
                }               
            }
            // Deferred query that runs against the database when the foreach below enumerates it
            // and returns only surveys marked as filled.
            listtoCheck = from c in surveyList
                          where (c.HasFilledSurveyData == true)
                          select c;
            int countInternalIds = 0;
            foreach (tblSurveyData surveyData in listtoCheck)
            {

                i++;

                // The fields of one survey; each field that is not a table group becomes one or
                // more rows.
                BindingList<CustomDataExtensions> bindingList = surveyData.getSurveyData().CustomerSurveyData;
                foreach (CustomDataExtensions customData in bindingList)
                {
                    // Table groups produce no rows.
                    if ( (customData.valueType != CustomDataExtensions.datatypes.TableGroup))
                    {
                        //Hier auch Überprüfung, ob es mehrere SelectedValues und eine Multiselectable Liste gibt. In diesem Fall sind für jeden Selektierte ein neuer
                        // surveyDataStatistic-Listeneintrag anzulegen.

                        if (customData.isMutliSelectable && customData.getListValues.Count>1)
                        {
                            // One row per list option, selected or not: options Red, Green and
                            // Blue with Green selected give three rows described "Question - Red"
                            // and so on, and only the Green row gets value, plus stringValues for
                            // text fields.
                            foreach (String value in customData.getListValues)
                            {
                                // The course leader lookup that follows uses the dictionary
                                // indexer and throws KeyNotFoundException if the survey's course
                                // had no timeline entry, because the cache is filled only from
                                // timeline entries.
                                surveyDataStatistics tempStatistics = new surveyDataStatistics();
                                // Hier wird die Info aus der Umfrage mitgenommen, wofür die Umfrage in einem Kurs gedacht ist, gleichzeitig wird die 
                                // Semikolonseparierte Liste, die einen eventuellen Wert enthält erstellt und als ValueString der Statistik zugewiesen.

                                tempStatistics.CourseleaderName = courseleadersNamesOfOneCourse[surveyData.CourseGuid.GuidKursID.ToString()];
                                tempStatistics.CustomerRepGuid = surveyData.ParticipantGuid;
                                // Without a participant GUID the survey counter is used instead,
                                // so survey 5 gets "5" and its rows still group together.
                                if(String.IsNullOrEmpty(tempStatistics.CustomerRepGuid))
                                    tempStatistics.CustomerRepGuid = i.ToString();
                                tempStatistics.Description = (String.Format("{0} - {1}",customData.Description, value)) ;
                                tempStatistics.Kursname = surveyData.CourseGuid.DisplayedKursName;
                                tempStatistics.Kursnummer = surveyData.CourseGuid.Kursnummer;
                                // Course category, detailed grouping and group come from the pool
                                // entry the course refers to.
                                tempStatistics.CourseCategory= surveyData.CourseGuid.KursIDReftblKursPool.CourseCategory;
                                tempStatistics.CourseGroupingDetailed = surveyData.CourseGuid.KursIDReftblKursPool.CourseGroupingDetail;
                                tempStatistics.kursGruppe = surveyData.CourseGuid.KursIDReftblKursPool.Kursgruppe;
                                tempStatistics.listItems = customData.listItems;
                                switch (customData.valueType)
                                {
                                    case CustomDataExtensions.datatypes.DateTime:
                                        // An empty or unparseable date leaves dateTimeValues
                                        // empty instead of stopping the whole build.
                                        if (DateTime.TryParse(customData.value?.ToString(), out DateTime dateValue))
                                            tempStatistics.dateTimeValues = dateValue;
                                        break;
                                    case CustomDataExtensions.datatypes.TextMultilined:
                                    case CustomDataExtensions.datatypes.TextSingleLined:
                                        if (customData.getSelectedListValues!= null && customData.getSelectedListValues.Contains(value))
                                            tempStatistics.stringValues = value;
                                        break;
                                    case CustomDataExtensions.datatypes.Double:
                                    case CustomDataExtensions.datatypes.WholeNumber:
                                        {
                                            try
                                            {
                                                // Convert.ToDecimal uses the current culture: a null
                                                // value converts to 0, and text that is not a number
                                                // throws and is caught, leaving numberValues null;
                                                // under a German culture "12,5" gives 12.5.
                                                tempStatistics.numberValues = Convert.ToDecimal(customData.value?.ToString());
                                            }
                                            catch
                                            {
                                                tempStatistics.numberValues = null;
                                            }
                                            break;
                                        }

                                    case CustomDataExtensions.datatypes.Bool:
                                        {
                                            // Only the exact text "Ja" counts as true; null, "ja"
                                            // or any other text gives false.
                                            if (customData.value?.ToString() == "Ja")
                                                tempStatistics.boolValues = true;
                                            else
                                                tempStatistics.boolValues = false;
                                            break;
                                        }

                                    default:
                                        break;
                                }
                                if (customData.getSelectedListValues != null && customData.getSelectedListValues.Contains(value))
                                    tempStatistics.value = value;
                                tempStatistics.valueType = customData.valueType;
                                tempStatistics.isMutliSelectable = customData.isMutliSelectable;
                                // Every row of one survey shares this ID, since the counter
                                // advances only after all of that survey's fields are done.
                                tempStatistics.internalID = countInternalIds;
                                //Muss noch da es sonst zu FEheldr kommt, wenn Name==Email ist, da wird im Dashboard das letzte Element genommen. 
                                try
                                {
                                    // Name made from a fixed prefix and the survey counter, so all
                                    // rows of one survey share a name and rows of different
                                    // surveys differ; survey 3 gives "xx+3". The empty finally has
                                    // no effect.
                                    tempStatistics.CustomerName = "xx+" + (i).ToString();
                                }
                                finally
                                {

                                }

                                // In this branch isMutliSelectable is already true, so every
                                // option value, selected or not, is added to multiListItems.
                                if (customData.isMutliSelectable)
                                    tempStatistics.multiListItems.AddRange(customData.getListValues);

                                // Each row is added directly to the central list that the survey
                                // source returns.
                                centralTempDataStore.Instance().dataToDisplayFromSurveys.Add(tempStatistics);
                            }
                        }
                        else
                        {
                            // A single row for a plain field, or for a multi-selectable field with
                            // at most one option.
                            surveyDataStatistics tempStatistics = new surveyDataStatistics();
                            // Hier wird die Info aus der Umfrage mitgenommen, wofür die Umfrage in einem Kurs gedacht ist, gleichzeitig wird die 
                            // Semikolonseparierte Liste, die einen eventuellen Wert enthält erstellt und als ValueString der Statistik zugewiesen.

                            tempStatistics.CourseleaderName = courseleadersNamesOfOneCourse[surveyData.CourseGuid.GuidKursID.ToString()];
                            tempStatistics.CustomerRepGuid = surveyData.ParticipantGuid;
                            if (String.IsNullOrEmpty(tempStatistics.CustomerRepGuid))
                                tempStatistics.CustomerRepGuid = i.ToString();
                            tempStatistics.Description = customData.Description;
                            tempStatistics.Kursname = surveyData.CourseGuid.DisplayedKursName;
                            tempStatistics.Kursnummer = surveyData.CourseGuid.Kursnummer;
                            tempStatistics.CourseCategory = surveyData.CourseGuid.KursIDReftblKursPool.CourseCategory;
                            tempStatistics.CourseGroupingDetailed = surveyData.CourseGuid.KursIDReftblKursPool.CourseGroupingDetail;
                            tempStatistics.kursGruppe = surveyData.CourseGuid.KursIDReftblKursPool.Kursgruppe;
                            tempStatistics.listItems = customData.listItems;
                            switch (customData.valueType)
                            {
                                case CustomDataExtensions.datatypes.DateTime:
                                    // As in the multi-value branch, an empty or unparseable
                                    // date leaves dateTimeValues empty.
                                    if (DateTime.TryParse(customData.value?.ToString(), out DateTime dateValue))
                                        tempStatistics.dateTimeValues = dateValue;
                                    break;
                                case CustomDataExtensions.datatypes.TextMultilined:
                                case CustomDataExtensions.datatypes.TextSingleLined:
                                    // Text fields keep the raw value as text, without the check
                                    // against selected options done in the per-option branch.
                                    tempStatistics.stringValues = customData.value?.ToString();
                                    break;
                                case CustomDataExtensions.datatypes.Double:
                                case CustomDataExtensions.datatypes.WholeNumber:
                                    {
                                        try
                                        {
                                            // Same conversion as in the per-option branch: null
                                            // gives 0 and text that is not a number gives null.
                                            tempStatistics.numberValues = Convert.ToDecimal(customData.value?.ToString());
                                        }
                                        catch
                                        {
                                            tempStatistics.numberValues = null;
                                        }
                                        break;
                                    }

                                case CustomDataExtensions.datatypes.Bool:
                                    {
                                        if (customData.value?.ToString() == "Ja")
                                            tempStatistics.boolValues = true;
                                        else
                                            tempStatistics.boolValues = false;
                                        break;
                                    }

                                default:
                                    break;
                            }
                            // The raw value object is assigned unchanged; only this branch also
                            // fills the English, French and Italian descriptions.
                            tempStatistics.value = customData.value;

                            tempStatistics.valueType = customData.valueType;
                            tempStatistics.isMutliSelectable = customData.isMutliSelectable;
                            tempStatistics.internalID = countInternalIds;
                            tempStatistics.Description = customData.Description;
                            tempStatistics.DescriptionEN = customData.DescriptionEN;
                            tempStatistics.DescriptionFR = customData.DescriptionFR;
                            tempStatistics.DescriptionIT = customData.DescriptionIT;
                            tempStatistics.listItems = customData.listItems;
                            //Muss noch da es sonst zu FEheldr kommt, wenn Name==Email ist, da wird im Dashboard das letzte Element genommen. 
                            try
                            {
                                tempStatistics.CustomerName = "xx+" + (i).ToString();
                            }
                            finally
                            {

                            }

                            centralTempDataStore.Instance().dataToDisplayFromSurveys.Add(tempStatistics);
                        }

                        
                    }
                }               
                // Advanced once per survey, after all its fields, even when every field was a
                // table group and no row was added.
                countInternalIds++;
            }
        }

        private void dashboardBackstageNewButton1_ItemClick(object sender, BackstageViewItemEventArgs e)
        {

        }
    }
}
