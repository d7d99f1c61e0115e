using System.ComponentModel;
using System.Windows.Forms;

namespace KursOrganizer
{
    public static class LocalizeExtension
    {
        /// <summary>
        /// Applies the control type's localized resources for the current UI culture to the control
        /// and its child controls by name, where the type has resources.
        /// </summary>
        public static void LocalizeNow(this Control control)
        {
            if (control.GetType().Assembly.GetManifestResourceInfo(control.GetType().FullName + ".resources") == null)
                return;
            ComponentResourceManager resources = new ComponentResourceManager(control.GetType());
            resources.ApplyResources(control, "$this");
            ApplyToChildren(control, resources);
        }

        static void ApplyToChildren(Control parent, ComponentResourceManager resources)
        {
            foreach (Control child in parent.Controls)
            {
                resources.ApplyResources(child, child.Name);
                ApplyToChildren(child, resources);
            }
        }
    }
}
