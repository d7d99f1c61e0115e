/*
 * Each time the dashboard designer asks for a new dashboard, this partial form builds an empty one
 * and registers a fixed set of object data sources that point at types in the data layer. Before
 * reloading, it makes sure survey statistics exist in the shared singleton store. Two ribbon
 * buttons rebuild the survey statistics or the participant-related survey statistics on demand,
 * and both go through that same store. Dispose releases the designer's component container before
 * the base form is disposed.
 */
using K3Daten.Data;
using System.Windows.Forms;
using DevExpress.DashboardCommon;
using KursOrganizer;

namespace K3Dashboard
{
    public partial class DashBoard : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// The designer raises this when a dashboard is created. The handler replaces the whole
        /// Dashboard object instead of editing it, so items and sources from any earlier dashboard
        /// are dropped.
        /// </summary>
        private void dashboardDesigner1_DashboardCreating(object sender, DevExpress.DashboardWin.DashboardCreatingEventArgs e)
        {
            this.dashboardDesigner1.Dashboard = new DevExpress.DashboardCommon.Dashboard();

            // Every source below follows the same three steps: create the source, set DataSource
            // to a Type and DataMember to a member name on that type, then add it to the
            // dashboard's DataSources collection.
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSource1 = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSource1.DataSource = typeof(K3Daten.Data.cashTermineWrapper);
            objectDataSource1.DataMember = "cashWrapperList";
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSource1);
            
            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceSurveys = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceSurveys.DataSource = typeof(K3Daten.surveyDataStatistics);
            objectDataSourceSurveys.DataMember = "dataToDisplay";
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceSurveys);

            // Survey statistics are generated only while the store's list is empty, so recreating
            // the dashboard reuses results that were built earlier. Both survey sources are added
            // before this check, which does not depend on their registration.
            if( centralTempDataStore.Instance().dataToDisplayFromSurveys.Count == 0 )
                createSurveyData();

            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceAnwesenheit = new DevExpress.DashboardCommon.DashboardObjectDataSource();

            objectDataSourceAnwesenheit.DataSource = typeof(anwesenheitsWrapper);
            objectDataSourceAnwesenheit.DataMember = "AnwesenheitsList";
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceAnwesenheit);

            DevExpress.DashboardCommon.DashboardObjectDataSource modificationInfoSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();

            modificationInfoSource.DataSource = typeof(K3Daten.ModificationInfo);
            modificationInfoSource.DataMember = "ID";
            this.dashboardDesigner1.Dashboard.DataSources.Add(modificationInfoSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource tblTeilnehmerTarifeSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();

            tblTeilnehmerTarifeSource.DataSource = typeof(K3Daten.tblTarifeTeilnehmer);
            tblTeilnehmerTarifeSource.DataMember = "AutoIDNMTeilnehmerTarife";
            this.dashboardDesigner1.Dashboard.DataSources.Add(tblTeilnehmerTarifeSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource tblOrdersSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();

            tblOrdersSource.DataSource = typeof(K3Daten.tblOrders);
            tblOrdersSource.DataMember = "Id";
            this.dashboardDesigner1.Dashboard.DataSources.Add(tblOrdersSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource objectDataSourceSurveysParticipantsExtension = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            objectDataSourceSurveysParticipantsExtension.DataSource = typeof(K3Daten.surveyDataStatisticsParticipantsExtension);
            objectDataSourceSurveysParticipantsExtension.DataMember = "dataToDisplay";
            this.dashboardDesigner1.Dashboard.DataSources.Add(objectDataSourceSurveysParticipantsExtension);

            DevExpress.DashboardCommon.DashboardObjectDataSource tblTeilnehmerKurseMMSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();

            tblTeilnehmerKurseMMSource.DataSource = typeof(K3Daten.tblNMKurseTeilnehmer);
            tblTeilnehmerKurseMMSource.DataMember = "AutoIDNMKursTeilnehmer";
            this.dashboardDesigner1.Dashboard.DataSources.Add(tblTeilnehmerKurseMMSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource projectsSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            projectsSource.DataSource = typeof(K3Daten.Projects);
            projectsSource.DataMember = "ProjectID";
            this.dashboardDesigner1.Dashboard.DataSources.Add(projectsSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource projectsTimeSpendingsSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            projectsTimeSpendingsSource.DataSource = typeof(K3Daten.ProjectsTimeSpendings);
            projectsTimeSpendingsSource.DataMember = "TimeID";
            this.dashboardDesigner1.Dashboard.DataSources.Add(projectsTimeSpendingsSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource projectBaseTemplateSource = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            projectBaseTemplateSource.DataSource = typeof(K3Daten.ProjectBaseTemplate);
            projectBaseTemplateSource.DataMember = "BaseID";
            this.dashboardDesigner1.Dashboard.DataSources.Add(projectBaseTemplateSource);

            DevExpress.DashboardCommon.DashboardObjectDataSource tblKursTimelineMainEntrySource = new DevExpress.DashboardCommon.DashboardObjectDataSource();
            tblKursTimelineMainEntrySource.DataSource = typeof(K3Daten.tblKursTimelineMainEntry);
            tblKursTimelineMainEntrySource.DataMember = "GuidKursID";
            this.dashboardDesigner1.Dashboard.DataSources.Add(tblKursTimelineMainEntrySource);
            // With new connections disabled in the data source wizard, designer users can only
            // pick from the sources registered above.
            this.dashboardDesigner1.DataSourceWizardSettings.DisableNewConnections = true;

            // Reloading once after every source has been added lets the designer fetch data for
            // the complete list in a single pass.
            this.dashboardDesigner1.ReloadData();
        }

        /// <summary>
        /// Forwards to the singleton store, so the results land in shared state that the dashboard
        /// sources can read.
        /// </summary>
        private void createParticipantsRelatedSurveyData()
        {
            centralTempDataStore.Instance().createParticipantsRelatedSurveyData();
        }

        /// <summary>
        /// Builds the participant-related statistics only; it does not reload the designer, so the
        /// dashboard shows the new data only after its next reload.
        /// </summary>
        private void barButtonItemLoadPArticipantsStatistics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            createParticipantsRelatedSurveyData();
        }

        /// <summary>
        /// Unlike the creation handler, this runs createSurveyData even when the store already
        /// holds survey data, so the user can force a rebuild.
        /// </summary>
        private void barButtonItemLoadStatistics_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            createSurveyData();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components can be null when the form holds no designer-managed components. Either
            // way, base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
