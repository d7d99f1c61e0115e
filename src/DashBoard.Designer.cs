namespace K3Dashboard
{
    partial class DashBoard
    {
        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonItemREloadData = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadStatistics = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoadPArticipantsStatistics = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.dashboardDesigner1 = new DevExpress.DashboardWin.DashboardDesigner();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(KursOrganizer.WaitForm1), true, true, typeof(System.Windows.Forms.Form));
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardDesigner1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemREloadData,
            this.barButtonItemLoadStatistics,
            this.barButtonItemLoadPArticipantsStatistics});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 4;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.Size = new System.Drawing.Size(1200, 110);
            // 
            // barButtonItemREloadData
            // 
            this.barButtonItemREloadData.Caption = "Daten neu laden";
            this.barButtonItemREloadData.Id = 1;
            this.barButtonItemREloadData.Name = "barButtonItemREloadData";
            this.barButtonItemREloadData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemREloadData_ItemClick);
            // 
            // barButtonItemLoadStatistics
            // 
            this.barButtonItemLoadStatistics.Caption = "Statistik laden";
            this.barButtonItemLoadStatistics.Id = 2;
            this.barButtonItemLoadStatistics.Name = "barButtonItemLoadStatistics";
            this.barButtonItemLoadStatistics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadStatistics_ItemClick);
            // 
            // barButtonItemLoadPArticipantsStatistics
            // 
            this.barButtonItemLoadPArticipantsStatistics.Caption = "Teilnehmerstatistik laden";
            this.barButtonItemLoadPArticipantsStatistics.Id = 3;
            this.barButtonItemLoadPArticipantsStatistics.Name = "barButtonItemLoadPArticipantsStatistics";
            this.barButtonItemLoadPArticipantsStatistics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemLoadPArticipantsStatistics_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Daten";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemREloadData);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemLoadStatistics);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItemLoadPArticipantsStatistics);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Daten laden";
            // 
            // dashboardDesigner1
            // 
            this.dashboardDesigner1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dashboardDesigner1.Location = new System.Drawing.Point(0, 110);
            this.dashboardDesigner1.Name = "dashboardDesigner1";
            this.dashboardDesigner1.Size = new System.Drawing.Size(1200, 590);
            this.dashboardDesigner1.TabIndex = 0;
            this.dashboardDesigner1.DataLoading += new DevExpress.DashboardCommon.DataLoadingEventHandler(this.dashboardDesigner1_DataLoading);
            this.dashboardDesigner1.DashboardCreating += new DevExpress.DashboardWin.DashboardCreatingEventHandler(this.dashboardDesigner1_DashboardCreating);
            // 
            // DashBoard
            // 
            this.ClientSize = new System.Drawing.Size(1200, 700);
            this.Controls.Add(this.dashboardDesigner1);
            this.Controls.Add(this.ribbon);
            this.Name = "DashBoard";
            this.Text = "Dashboard Designer";
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dashboardDesigner1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem barButtonItemREloadData;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadStatistics;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoadPArticipantsStatistics;
        private DevExpress.DashboardWin.DashboardDesigner dashboardDesigner1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}
