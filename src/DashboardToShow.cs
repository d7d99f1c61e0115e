/*
 * Hosts a dashboard viewer whose object data sources get their rows at load time, either from
 * shared in-memory stores or from fresh database queries. Both constructors register two data
 * assemblies as trusted and add object data sources. The constructor that takes a name hides the
 * ribbon and opens that layout from the surveyDashboard folder. The parameterless one adds a
 * ribbon button for each XML layout found there. Whenever the viewer loads data it raises
 * DataLoading, and dashboardViewer1_DataLoading gives each source its collection, building the
 * flattened survey rows on demand when the shared list is empty; ribbon commands rebuild
 * attendance, survey and participant data, open a designer, print, or load an external layout.
 */
using DevExpress.DashboardCommon;
using DevExpress.Utils;
using DevExpress.Xpo;
using K3Daten;
using K3Daten.Data;
using KursOrganizer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace K3Dashboard
{
    [ToolboxItem(true)]

    public partial class DashboardToShow : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Backing field for DashboardExporter; it stays null until the export command first asks
        /// for the exporter.
        /// </summary>
        DashboardExport.DashboardExporter dashboardExporter;
        /// <summary>
        /// Creates the exporter on first access and reuses it afterwards, so every print preview
        /// goes through one exporter bound to dashboardViewer1.
        /// </summary>
        DashboardExport.DashboardExporter DashboardExporter
        {
            get
            {
                if (dashboardExporter == null)
                    dashboardExporter = new DashboardExport.DashboardExporter(dashboardViewer1);
                return dashboardExporter;
            }
        }

        /// <summary>
        /// Shared temporary data store, fetched once when the control is created;
        /// createDateBasedData loads attendance into it before the survey rows are rebuilt.
        /// </summary>
        centralTempDataStore data = centralTempDataStore.Instance();

        /// <summary>
        /// Question asked by the load-data command; answering Yes rebuilds attendance and survey
        /// rows before the viewer reloads.
        /// </summary>
        private static string TLS_Kursauslastungsdaten = "Möchten Sie auch die Kursauslastungsdaten laden?";

        /// <summary>
        /// Viewer-only mode for one named layout. Filename is given without its extension, because
        /// ".xml" is appended: "Umsatz" opens surveyDashboard/Umsatz.xml below the assembly
        /// directory.
        /// </summary>
        public DashboardToShow(string Filename)
        {
            // Must run first, since dashboardViewer1, the ribbon and the layout group are created
            // inside it.
            InitializeComponent();
            this.LocalizeNow();

            // Starts from an empty dashboard so that the object data sources below have a
            // Dashboard to be added to.
            dashboardViewer1.Dashboard = new Dashboard();

            // Registering both assemblies lets the dashboard loader accept object data source
            // types declared in them; this has to happen before LoadDashboard further down.
            DeserializationSettings.RegisterTrustedAssembly(typeof(tblCashTermine).Assembly);
            DeserializationSettings.RegisterTrustedAssembly(typeof(cashTermineWrapper).Assembly);

            // Each source binds only a type and a member name. The rows themselves are supplied at
            // load time by dashboardViewer1_DataLoading, which matches sources by their default
            // names.
            var dashboardObjectDataSource1 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource1.DataSource = typeof(cashTermineWrapper);
            dashboardObjectDataSource1.DataMember = "cashWrapperList";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource1);

            var dashboardObjectDataSource3 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource3.DataSource = typeof(surveyDataStatistics);
            dashboardObjectDataSource3.DataMember = "dataToDisplay";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource3);

            var dashboardObjectDataSource4 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource4.DataSource = typeof(anwesenheitsWrapper);
            dashboardObjectDataSource4.DataMember = "AnwesenheitsList";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource4);

            var dashboardObjectDataSource5 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource5.DataSource = typeof(ModificationInfo);
            dashboardObjectDataSource5.DataMember = "ID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource5);

            var dashboardObjectDataSource6 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource6.DataSource = typeof(tblTarifeTeilnehmer);
            dashboardObjectDataSource6.DataMember = "AutoIDNMTeilnehmerTarife";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource6);

            var dashboardObjectDataSource7 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource7.DataSource = typeof(tblOrders);
            dashboardObjectDataSource7.DataMember = "Id";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource7);

            var dashboardObjectDataSource8 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource8.DataSource = typeof(surveyDataStatisticsParticipantsExtension);
            dashboardObjectDataSource8.DataMember = "dataToDisplay";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource8);

            var dashboardObjectDataSource9 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource9.DataSource = typeof(tblNMKurseTeilnehmer);
            dashboardObjectDataSource9.DataMember = "AutoIDNMKursTeilnehmer";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource9);

            var dashboardObjectDataSource10 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource10.DataSource = typeof(Projects);
            dashboardObjectDataSource10.DataMember = "ProjectID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource10);

            var dashboardObjectDataSource11 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource11.DataSource = typeof(ProjectsTimeSpendings);
            dashboardObjectDataSource11.DataMember = "TimeID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource11);

            var dashboardObjectDataSource12 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource12.DataSource = typeof(ProjectBaseTemplate);
            dashboardObjectDataSource12.DataMember = "BaseID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource12);

            var dashboardObjectDataSource13 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource13.DataSource = typeof(tblKursTimelineMainEntry);
            dashboardObjectDataSource13.DataMember = "GuidKursID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource13);

            // With the ribbon hidden, the Refresh button in the layout group header is the only
            // remaining command on this instance.
            ribbon.Visible = false;
            // The loaded layout decides which data source names DataLoading will later receive.
            dashboardViewer1.LoadDashboard(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "surveyDashboard"), Filename + ".xml"));
            
            // Set after loading so that it applies to the dashboard that was just loaded; currency
            // values then follow the thread culture, so de-DE formats amounts in euro.
            dashboardViewer1.Dashboard.CurrencyCultureName =System.Threading.Thread.CurrentThread.CurrentCulture.Name;

         
        }


        /// <summary>
        /// Full mode with the ribbon. The data source setup matches the named constructor, but
        /// instead of opening a layout it lists every XML layout of the folder as a button in the
        /// Layouts group; nothing is shown until a layout button or the external-file command is
        /// used.
        /// </summary>
        public DashboardToShow()
        {
            InitializeComponent();
            // The same localization call as in the other constructor, written in static form.
            LocalizeExtension.LocalizeNow(this);

            

            dashboardViewer1.Dashboard = new Dashboard();

            DeserializationSettings.RegisterTrustedAssembly(typeof(tblCashTermine).Assembly);
            DeserializationSettings.RegisterTrustedAssembly(typeof(cashTermineWrapper).Assembly);

            var dashboardObjectDataSource1 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource1.DataSource = typeof(cashTermineWrapper);
            dashboardObjectDataSource1.DataMember = "cashWrapperList";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource1);

            var dashboardObjectDataSource3 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource3.DataSource = typeof(surveyDataStatistics);
            dashboardObjectDataSource3.DataMember = "dataToDisplay";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource3);

            var dashboardObjectDataSource4 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource4.DataSource = typeof(anwesenheitsWrapper);
            dashboardObjectDataSource4.DataMember = "AnwesenheitsList";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource4);

            var dashboardObjectDataSource5 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource5.DataSource = typeof(ModificationInfo);
            dashboardObjectDataSource5.DataMember = "ID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource5);

            var dashboardObjectDataSource6 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource6.DataSource = typeof(tblTarifeTeilnehmer);
            dashboardObjectDataSource6.DataMember = "AutoIDNMTeilnehmerTarife";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource6);


            var dashboardObjectDataSource7 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource7.DataSource = typeof(tblOrders);
            dashboardObjectDataSource7.DataMember = "Id";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource7);

            var dashboardObjectDataSource8 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource8.DataSource = typeof(surveyDataStatisticsParticipantsExtension);
            dashboardObjectDataSource8.DataMember = "dataToDisplay";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource8);

            var dashboardObjectDataSource9 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource9.DataSource = typeof(tblNMKurseTeilnehmer);
            dashboardObjectDataSource9.DataMember = "AutoIDNMKursTeilnehmer";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource9);

            var dashboardObjectDataSource10 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource10.DataSource = typeof(Projects);
            dashboardObjectDataSource10.DataMember = "ProjectID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource10);

            var dashboardObjectDataSource11 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource11.DataSource = typeof(ProjectsTimeSpendings);
            dashboardObjectDataSource11.DataMember = "TimeID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource11);

            var dashboardObjectDataSource12 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource12.DataSource = typeof(ProjectBaseTemplate);
            dashboardObjectDataSource12.DataMember = "BaseID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource12);

            var dashboardObjectDataSource13 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            dashboardObjectDataSource13.DataSource = typeof(tblKursTimelineMainEntry);
            dashboardObjectDataSource13.DataMember = "GuidKursID";
            dashboardViewer1.Dashboard.DataSources.Add(dashboardObjectDataSource13);

            // The same folder that the named constructor and layoutButton_ItemClick read from.
            var layoutFolder = Path.Combine(streamHelper.AssemblyDirectory, "surveyDashboard");
            // The pattern is lower case: on Linux it matches case-sensitively, and the layouts are
            // named "name.xml", as DashboardToShow(name) opens them.
            var layoutFiles = Directory.GetFiles(layoutFolder, "*.xml");
            // Buttons are appended after the external-file button that the designer already placed
            // in this group, in the order GetFiles returns the files, which is not guaranteed to
            // be sorted.
            foreach (var layoutFile in layoutFiles)
            {
                DevExpress.XtraBars.BarButtonItem layoutButton = new DevExpress.XtraBars.BarButtonItem();
                // Removing the folder prefix leaves a leading separator:
                // ".../surveyDashboard/Umsatz.xml" becomes "/Umsatz.xml". The regex below then
                // deletes that separator, so the caption is "Umsatz.xml".
                layoutButton.Caption = layoutFile.Replace(layoutFolder, "");
                // Characters that are invalid in file names include the directory separators,
                // which is what removes the leftover slash or backslash.
                string invalidChars = new string(System.IO.Path.GetInvalidFileNameChars()) +
                      new string(System.IO.Path.GetInvalidPathChars());

                // The escaped characters form a single character class, so every occurrence of any
                // of them is deleted from the caption.
                var r = new System.Text.RegularExpressions.Regex(string.Format("[{0}]", System.Text.RegularExpressions.Regex.Escape(invalidChars)));
                layoutButton.Caption = r.Replace(layoutButton.Caption, "");
                // All layout buttons share one handler, which tells them apart by Caption and Tag.
                layoutButton.ItemClick += layoutButton_ItemClick;

                // GetFiles already returns layoutFile with layoutFolder in front; when that path
                // is absolute, Path.Combine returns it unchanged.
                string pathToFile = Path.Combine(layoutFolder, layoutFile);
                // The whole XML text is read once, here, and kept in Tag. Later edits to the file
                // change what LoadDashboard reads on click, but not this Tag.
                layoutButton.Tag = File.ReadAllText(pathToFile);
                ribbonPageGroup2.ItemLinks.Add(layoutButton);

            }

        }

        /// <summary>
        /// Rebuilds the file path from the clicked caption after removing '"' characters. The
        /// caption already includes the extension, so "Umsatz.xml" loads
        /// surveyDashboard/Umsatz.xml.
        /// </summary>
        private void layoutButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Registers again before loading, the same precondition as in the constructors.
            DeserializationSettings.RegisterTrustedAssembly(typeof(tblCashTermine).Assembly);
            DeserializationSettings.RegisterTrustedAssembly(typeof(cashTermineWrapper).Assembly);

            // Keeps the XML text captured at startup for the clicked layout.
            usedXMLDefinition = e.Item.Tag.ToString();

            dashboardViewer1.LoadDashboard(Path.Combine(Path.Combine(streamHelper.AssemblyDirectory, "surveyDashboard"), e.Item.Caption.Replace("\"", "")));
            // Set again after each load, because the newly loaded layout replaces the dashboard
            // that carried the previous setting.
            dashboardViewer1.Dashboard.CurrencyCultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
        }

        /// <summary>
        /// XML text of the last layout picked from the Layouts buttons; it stays empty until one is
        /// clicked.
        /// </summary>
        string usedXMLDefinition = string.Empty;
        private void dashboardDesigner1_DataLoading(object sender, DataLoadingEventArgs e)
        {
            if (e.DataSourceName == "Object Data Source 1" || e.DataSourceName == "Objekt als Datenquelle 1")
            {
                e.Data = CashLoaders.Instance().cashWrapperList;
            }
            if (e.DataSourceName == "Object Data Source 2" || e.DataSourceName == "Objekt als Datenquelle 2")
                e.Data = centralTempDataStore.Instance().dataToDisplayFromSurveys;
            if (e.DataSourceName == "Object Data Source 3" || e.DataSourceName == "Objekt als Datenquelle 3")
                e.Data = centralTempDataStore.Instance().AnwesenheitsList;
            if (e.DataSourceName == "Object Data Source 4" || e.DataSourceName == "Objekt als Datenquelle 4")
            {
                XPCollection<ModificationInfo> data = new XPCollection<ModificationInfo>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 5" || e.DataSourceName == "Objekt als Datenquelle 5")
            {
                XPCollection<tblTarifeTeilnehmer> data = new XPCollection<tblTarifeTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 6" || e.DataSourceName == "Objekt als Datenquelle 6")
            {
                XPCollection<tblOrders> data = new XPCollection<tblOrders>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 8" || e.DataSourceName == "Objekt als Datenquelle 8")
            {
                XPCollection<tblNMKurseTeilnehmer> data = new XPCollection<tblNMKurseTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 9" || e.DataSourceName == "Objekt als Datenquelle 9")
            {
                XPCollection<Projects> data = new XPCollection<Projects>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 10" || e.DataSourceName == "Objekt als Datenquelle 10")
            {
                XPCollection<ProjectsTimeSpendings> data = new XPCollection<ProjectsTimeSpendings>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 11" || e.DataSourceName == "Objekt als Datenquelle 11")
            {
                XPCollection<ProjectBaseTemplate> data = new XPCollection<ProjectBaseTemplate>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 12" || e.DataSourceName == "Objekt als Datenquelle 12")
            {
                XPCollection<tblKursTimelineMainEntry> data = new XPCollection<tblKursTimelineMainEntry>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }

            dashboardViewer1.Refresh();
        }



        private void barButtonItemREloadData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            dashboardViewer1.ReloadData();
        }
        
        /// <summary>
        /// Shows the wait form only if it is not already open, because showing it twice is not
        /// allowed. The finally block closes it even when loading the attendance or building the
        /// survey data fails.
        /// </summary>
        private void createDateBasedData()
        {

            if (!splashScreenManager1.IsSplashFormVisible)
                splashScreenManager1.ShowWaitForm();

            try
            {
                // Attendance is loaded first. If it throws, createSurveyData does not run and the
                // survey rows already in the store stay as they were.
                data.loadAnwesenheiten();
                createSurveyData();


            }
            catch (Exception ex)
            {
                // Failures are reported with the exception text. If createSurveyData fails
                // partway, the store keeps only the rows added since it was cleared.
                DevExpress.XtraEditors.XtraMessageBox.Show("Die Daten konnten nicht vollständig geladen werden: " + ex.Message, "Fehler", System.Windows.Forms.MessageBoxButtons.OK);
            }
            finally
            {
                if (splashScreenManager1.IsSplashFormVisible)
                    splashScreenManager1.CloseWaitForm();
            }

        }

        /// <summary>
        /// Joined course leader names, keyed by the course Guid as a string. The cache lives as
        /// long as the control and entries are only ever added, so a course cached once keeps its
        /// names across later rebuilds.
        /// </summary>
        Dictionary<string, string> courseleadersNamesOfOneCourse = new Dictionary<string, string>();
        /// <summary>
        /// Flattens every stored survey into one statistics row per answer, or per offered option
        /// for multi-select answers with more than one option. The rows replace those in the
        /// shared store.
        /// </summary>
        private void createSurveyData()
        {
            // Clearing first makes each call a full rebuild rather than an append. The list is
            // shared, so every reader of dataToDisplayFromSurveys sees it empty and then refill.
            centralTempDataStore.Instance().dataToDisplayFromSurveys.Clear();

            // Numbers surveys from 1 and feeds both the fallback CustomerRepGuid and CustomerName.
            int counter = 0;
            IEnumerable<tblSurveyData> surveys = null;

            // No filter is applied, so every stored survey is processed.
            XPQuery<tblSurveyData> surveyList = new XPQuery<tblSurveyData>(XpoDefault.Session);

            // Passed to the helper below, where it controls which course leaders are returned for
            // each course.
            bool showHideCourseleaders = MITETOR.classes.publicProperties.Instance().PropertiesClass.zeigeNurKursleiterDesErstenKursTerminsImWeb;


            XPQuery<tblKursTimelineMainEntry> kursTimelineList = new XPQuery<tblKursTimelineMainEntry>(XpoDefault.Session);
            // Every course timeline entry is loaded, so that each survey's course can be found in
            // the name cache.
            List<tblKursTimelineMainEntry> courseTimeList = kursTimelineList.Select(o => o).ToList();

            foreach (var item in courseTimeList)
            {
                if (!courseleadersNamesOfOneCourse.ContainsKey(item.GuidKursID.ToString()))
                {
                    var courseleaderList = CourseleaderHelpers.getCourseleaderNamesOfOneCourse(item, showHideCourseleaders);

                    string courseleaderNames = string.Empty;
                    // Names are joined with a trailing separator: ["A","B"] gives "A - B - ", and
                    // a course with no leaders gives an empty string.
                    foreach (var itemInList in courseleaderList)
                        courseleaderNames += itemInList + " - ";

                    courseleadersNamesOfOneCourse.Add(item.GuidKursID.ToString(), courseleaderNames);
                }
            }

            // The query is deferred and runs when the loop below enumerates it.
            surveys = surveyList.Select(o => o);

            // Numbers surveys from 0, so the third survey has counter 3 and internalID 2.
            var countInternalIds = 0;

            foreach (tblSurveyData item in surveys)
            {
                counter++;


                // The survey's stored answers, one entry per question.
                var valueList = item.getSurveyData().CustomerSurveyData;

                foreach (CustomDataExtensions valueItem in valueList)
                {

                    // Timestamp answers produce no statistics rows at all.
                    if (!(valueItem.valueType == CustomDataExtensions.datatypes.timstampField))
                    {

                        

                        // Only multi-select answers that offer more than one option are expanded.
                        // A multi-select with a single option, or any other type, falls through to
                        // the single-row branch.
                        if (valueItem.isMutliSelectable == true && valueItem.getListValues.Count() > 1)
                        {
                            // One row for each offered option, not for each selected one: with
                            // options A, B and C and only B selected, three rows are written, and
                            // only "Question - B" carries B as its value.
                            foreach (string listValue in valueItem.getListValues)
                            {
                                surveyDataStatistics surveyStatistics = new surveyDataStatistics();
                                // The indexer throws KeyNotFoundException when the survey's course
                                // has no timeline entry among those loaded above, which ends the
                                // whole rebuild.
                                surveyStatistics.CourseleaderName = courseleadersNamesOfOneCourse[item.CourseGuid.GuidKursID.ToString()];
                                surveyStatistics.CustomerRepGuid = item.ParticipantGuid;
                                // Without a participant id, the survey's running number is used
                                // instead, so all rows of that survey share one id.
                                if (string.IsNullOrEmpty(surveyStatistics.CustomerRepGuid))
                                    surveyStatistics.CustomerRepGuid = counter.ToString();

                                surveyStatistics.Description = string.Format("{0} - {1}", valueItem.Description, listValue);
                                surveyStatistics.Kursname = item.CourseGuid.DisplayedKursName;
                                surveyStatistics.Kursnummer = item.CourseGuid.Kursnummer;
                                surveyStatistics.CourseCategory = item.CourseGuid.KursIDReftblKursPool.CourseCategory;
                                surveyStatistics.CourseGroupingDetailed = item.CourseGuid.KursIDReftblKursPool.CourseGroupingDetail;
                                surveyStatistics.kursGruppe = item.CourseGuid.KursIDReftblKursPool.Kursgruppe;
                                surveyStatistics.listItems = valueItem.listItems;
                                surveyStatistics.StartTime = item.CourseGuid.StartTime;
                                surveyStatistics.EndTime = item.CourseGuid.EndTime;
                                



                                // If a conversion throws, the rest of this block is skipped,
                                // including value and valueType, but the row is still added below.
                                try
                                {
                                    switch (valueItem.valueType)
                                    {
                                        case CustomDataExtensions.datatypes.datetimeField:
                                            // DateTime.Parse reads the text using the current
                                            // culture.
                                            surveyStatistics.dateTimeValues = System.DateTime.Parse(valueItem.value.ToString());
                                            break;
                                        case CustomDataExtensions.datatypes.listOfValues:
                                        case CustomDataExtensions.datatypes.multiselectionList:
                                            // Option text is compared exactly, so stringValues
                                            // stays unset for options that were not selected.
                                            if (valueItem.getSelectedListValues.Contains(listValue))
                                                surveyStatistics.stringValues = listValue;
                                            break;
                                        case CustomDataExtensions.datatypes.numberField:
                                        case CustomDataExtensions.datatypes.generalNumberField:
                                            // Convert.ToDecimal throws on non-numeric text, unlike
                                            // the TryParse used in the single-row branch.
                                            surveyStatistics.numberValues = System.Convert.ToDecimal(valueItem.value.ToString());
                                            break;
                                        case CustomDataExtensions.datatypes.boolField:
                                            // Only the exact text "Ja" counts as true; any other
                                            // value, including "ja" or "Yes", gives false.
                                            if (valueItem.value.ToString() == "Ja")
                                                surveyStatistics.boolValues = true;
                                            else
                                                surveyStatistics.boolValues = false;
                                            break;
                                    }

                                    // As with stringValues, value is filled only for selected
                                    // options, so unselected option rows carry no value.
                                    if (valueItem.getSelectedListValues.Contains(listValue))
                                        surveyStatistics.value = listValue;
                                    surveyStatistics.valueType = valueItem.valueType;
                                }
                                catch (Exception ex)
                                {

                                }

                                surveyStatistics.isMutliSelectable = valueItem.isMutliSelectable;
                                // Every row of one survey shares the same internalID, which lets
                                // its rows be grouped back into one response.
                                surveyStatistics.internalID = countInternalIds;
                                try
                                {
                                    // Built from the running number, not from participant data:
                                    // the fifth survey gives "xx+5".
                                    surveyStatistics.CustomerName = "xx+" + counter.ToString();
                                }
                                finally
                                {
                                }

                                // Each expanded row also carries the full list of offered options.
                                if (valueItem.isMutliSelectable)
                                    surveyStatistics.multiListItems.AddRange(valueItem.getListValues);

                                centralTempDataStore.Instance().dataToDisplayFromSurveys.Add(surveyStatistics);
                            }

                        }
                        else
                        {
                            // A single row holding the answer as it was stored.
                            surveyDataStatistics surveyStatistics = new surveyDataStatistics();
                            surveyStatistics.CourseleaderName = courseleadersNamesOfOneCourse[item.CourseGuid.GuidKursID.ToString()];
                            surveyStatistics.CustomerRepGuid = item.ParticipantGuid;
                            if (string.IsNullOrEmpty(surveyStatistics.CustomerRepGuid))
                                surveyStatistics.CustomerRepGuid = counter.ToString();

                            surveyStatistics.Description = valueItem.Description;
                            surveyStatistics.Kursname = item.CourseGuid.DisplayedKursName;
                            surveyStatistics.Kursnummer = item.CourseGuid.Kursnummer;
                            surveyStatistics.CourseCategory = item.CourseGuid.KursIDReftblKursPool.CourseCategory;
                            surveyStatistics.CourseGroupingDetailed = item.CourseGuid.KursIDReftblKursPool.CourseGroupingDetail;
                            surveyStatistics.kursGruppe = item.CourseGuid.KursIDReftblKursPool.Kursgruppe;
                            surveyStatistics.listItems = valueItem.listItems;
                            surveyStatistics.StartTime = item.CourseGuid.StartTime;
                            surveyStatistics.EndTime = item.CourseGuid.EndTime;




                            try
                            {
                                switch (valueItem.valueType)
                                {
                                    case CustomDataExtensions.datatypes.datetimeField:
                                        surveyStatistics.dateTimeValues = System.DateTime.Parse(valueItem.value.ToString());
                                        break;
                                    case CustomDataExtensions.datatypes.listOfValues:
                                    case CustomDataExtensions.datatypes.multiselectionList:
                                        // The whole stored value as text, for example the one
                                        // option of a single-option multi-select.
                                        surveyStatistics.stringValues = valueItem.value.ToString();
                                        break;
                                    case CustomDataExtensions.datatypes.generalNumberField:
                                    case CustomDataExtensions.datatypes.numberField:
                                        decimal x = 0;
                                        // Text that cannot be parsed becomes 0 and the row is
                                        // kept; parsing follows the current culture, so "3,5"
                                        // gives 3.5 under de-DE.
                                        decimal.TryParse(valueItem.value.ToString(), out x);
                                        surveyStatistics.numberValues = x;
                                        break;
                                    case CustomDataExtensions.datatypes.boolField:
                                        if (valueItem.value.ToString() == "Ja")
                                            surveyStatistics.boolValues = true;
                                        else
                                            surveyStatistics.boolValues = false;
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {

                            }

                            // Assigned outside the try block, so value and valueType are set even
                            // when a conversion above failed.
                            surveyStatistics.value = valueItem.value;
                            surveyStatistics.valueType = valueItem.valueType;
                            surveyStatistics.isMutliSelectable = valueItem.isMutliSelectable;
                            surveyStatistics.internalID = countInternalIds;

                            surveyStatistics.Description = valueItem.Description;
                            // Translated descriptions are copied only in this branch; expanded
                            // multi-select rows have only the combined German Description.
                            surveyStatistics.DescriptionEN = valueItem.DescriptionEN;
                            surveyStatistics.DescriptionFR = valueItem.DescriptionFR;
                            surveyStatistics.DescriptionIT = valueItem.DescriptionIT;

                            surveyStatistics.listItems = valueItem.listItems;
                            try
                            {
                                // Same running-number name as for expanded rows.
                                surveyStatistics.CustomerName = "xx+" + counter.ToString();
                            }
                            finally
                            {
                            }

                            centralTempDataStore.Instance().dataToDisplayFromSurveys.Add(surveyStatistics);
                        }

                    }

                }

                // Advanced once per survey, after all of its rows have been written.
                countInternalIds++;
            }

        }


        /// <summary>
        /// Opens the designer form as a separate window that is not modal; this control neither
        /// waits for it nor reloads afterwards.
        /// </summary>
        private void btnReportDesigner_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DashBoard worker = new DashBoard();
            worker.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            worker.Show();
        }

        /// <summary>
        /// Answering No skips the rebuild, but ReloadData still runs. The sources are read again,
        /// and survey rows are built only if the store is empty.
        /// </summary>
        private void btnLoadData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show(TLS_Kursauslastungsdaten, K3Daten.TranslationStrings.TLS_MessageBoxTitleQ, System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                createDateBasedData();
            }
            dashboardViewer1.ReloadData();
        }

        /// <summary>
        /// The source names come from whichever layout is loaded, in the English or German default
        /// caption, so layouts saved under either language resolve. The names are compared for
        /// equality, so "Object Data Source 1" does not match "Object Data Source 10" and at most
        /// one branch applies; an unknown name leaves e.Data unset.
        /// </summary>
        private void dashboardViewer1_DataLoading(object sender, DataLoadingEventArgs e)
        {
            // In-memory list taken from the CashLoaders singleton.
            if (e.DataSourceName == "Object Data Source 1" || e.DataSourceName == "Objekt als Datenquelle 1")
                e.Data = CashLoaders.Instance().cashWrapperList;
            if (e.DataSourceName == "Object Data Source 2" || e.DataSourceName == "Objekt als Datenquelle 2")
            {
                // Builds the survey rows on demand, without the wait form that createDateBasedData
                // shows. If the build yields no rows, every later load repeats it.
                if (centralTempDataStore.Instance().dataToDisplayFromSurveys.Count == 0)
                    createSurveyData();

                e.Data = centralTempDataStore.Instance().dataToDisplayFromSurveys;
            }
            if (e.DataSourceName == "Object Data Source 3" || e.DataSourceName == "Objekt als Datenquelle 3")
                e.Data = centralTempDataStore.Instance().AnwesenheitsList;
            if (e.DataSourceName == "Object Data Source 4" || e.DataSourceName == "Objekt als Datenquelle 4")
            {
                // Each database source gets a new XPCollection on a fresh unit of work per load,
                // so a reload reads the current database state.
                XPCollection<ModificationInfo> data = new XPCollection<ModificationInfo>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 5" || e.DataSourceName == "Objekt als Datenquelle 5")
            {
                XPCollection<tblTarifeTeilnehmer> data = new XPCollection<tblTarifeTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 6" || e.DataSourceName == "Objekt als Datenquelle 6")
            {
                XPCollection<tblOrders> data = new XPCollection<tblOrders>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 7" || e.DataSourceName == "Objekt als Datenquelle 7")
                e.Data = centralTempDataStore.Instance().dataToDisplayFromParticipantsSurveys;
            if (e.DataSourceName == "Object Data Source 8" || e.DataSourceName == "Objekt als Datenquelle 8")
            {
                XPCollection<tblNMKurseTeilnehmer> data = new XPCollection<tblNMKurseTeilnehmer>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 9" || e.DataSourceName == "Objekt als Datenquelle 9")
            {
                XPCollection<Projects> data = new XPCollection<Projects>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 10" || e.DataSourceName == "Objekt als Datenquelle 10")
            {
                XPCollection<ProjectsTimeSpendings> data = new XPCollection<ProjectsTimeSpendings>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 11" || e.DataSourceName == "Objekt als Datenquelle 11")
            {
                XPCollection<ProjectBaseTemplate> data = new XPCollection<ProjectBaseTemplate>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
            if (e.DataSourceName == "Object Data Source 12" || e.DataSourceName == "Objekt als Datenquelle 12")
            {
                XPCollection<tblKursTimelineMainEntry> data = new XPCollection<tblKursTimelineMainEntry>(globaleWerte.Instance().dbConnect.GetNewUnitOfWork());
                e.Data = data;
            }
        }

        private void barButtonItem1Export_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Print preview through the exporter that is created on first use.
            DashboardExporter.ShowPrintPreview(true);
        }

        /// <summary>
        /// Delegates entirely to the shared store.
        /// </summary>
        private void createParticipantsRelatedSurveyData() => centralTempDataStore.Instance().createParticipantsRelatedSurveyData();

        private void barButtonItemParticipantsData_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does not reload the viewer, so any change appears in the dashboard only at its next
            // data reload.
            createParticipantsRelatedSurveyData();
        }

        /// <summary>
        /// Handles the Refresh button in the group header. It reloads through DataLoading without
        /// rebuilding attendance, and survey rows are rebuilt only if their store is empty.
        /// </summary>
        private void layoutControlGroup1_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            dashboardViewer1.ReloadData(false);
        }

        /// <summary>
        /// Opens any layout file the user picks, relying on the trusted assemblies registered in
        /// the constructor; cancelling the dialog leaves the current dashboard unchanged.
        /// </summary>
        private void barButtonItemLoadExternalFfile_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DevExpress.XtraEditors.XtraOpenFileDialog fileDialog = new DevExpress.XtraEditors.XtraOpenFileDialog();
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                dashboardViewer1.LoadDashboard(fileDialog.FileName);
                // Reapplied because the loaded file replaces the dashboard that carried the
                // culture setting.
                dashboardViewer1.Dashboard.CurrencyCultureName = System.Threading.Thread.CurrentThread.CurrentCulture.Name;
            }

        }
    }
}
