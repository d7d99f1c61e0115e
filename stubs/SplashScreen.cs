// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm (not served by any
// registry): plain WinForms, only the types and members that src/ uses.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of the forms a SplashScreenManager shows while the program works.</summary>
    public class WaitForm : Form
    {
        public virtual void SetDescription(string description) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows a wait form of the given type without blocking, until CloseWaitForm.</summary>
    public class SplashScreenManager
    {
        readonly Type waitFormType;
        XtraWaitForm.WaitForm waitForm;

        public SplashScreenManager(Control parentControl, Type waitFormType, bool useFadeIn, bool useFadeOut, Type parentType)
        {
            this.waitFormType = waitFormType;
        }

        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => waitForm != null && waitForm.Visible;

        public void ShowWaitForm()
        {
            waitForm = (XtraWaitForm.WaitForm)Activator.CreateInstance(waitFormType);
            waitForm.Show();
            waitForm.Update();
        }

        public void SetWaitFormDescription(string description)
        {
            waitForm?.SetDescription(description);
            waitForm?.Update();
        }

        public void CloseWaitForm()
        {
            waitForm?.Close();
            waitForm = null;
        }
    }
}
