// Stand-in for DevExpress.XtraLayout (not served by any registry): plain WinForms, only the types
// and members that src/ uses. The layout control fills itself with its items' controls and shows
// each group's custom header buttons above them.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.ButtonPanel;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; }
        public int Right { get; }
        public int Top { get; }
        public int Bottom { get; }
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public bool TextVisible { get; set; } = true;
        public Point Location { get; set; }
        public Size Size { get; set; }

        void ISupportInitialize.BeginInit() { }

        void ISupportInitialize.EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public Control Control { get; set; }
        public Size TextSize { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; } = true;
        public List<BaseLayoutItem> Items { get; } = new List<BaseLayoutItem>();
        public List<IBaseButton> CustomHeaderButtons { get; } = new List<IBaseButton>();
        public DevExpress.Utils.GroupElementLocation HeaderButtonsLocation { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }

        public event XtraBars.Docking2010.BaseButtonEventHandler CustomButtonClick;

        internal void OnCustomButtonClick(IBaseButton button)
        {
            CustomButtonClick?.Invoke(this, new XtraBars.Docking2010.BaseButtonEventArgs(button));
        }
    }

    public class LayoutControl : Control, ISupportInitialize
    {
        public LayoutControlGroup Root { get; set; }

        void ISupportInitialize.BeginInit() { }

        /// <summary>
        /// Items are arranged only here, when EndInit runs; unlike the DevExpress control, later
        /// changes to the groups are not shown.
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            if (Root != null)
                Arrange(Root);
        }

        /// <summary>
        /// DevExpress places items by their Location and Size and labels them with their Text. This
        /// stub ignores those, along with Padding and Spacing, and docks each control to fill, in
        /// front of the earlier ones.
        /// </summary>
        void Arrange(LayoutControlGroup group)
        {
            if (group.CustomHeaderButtons.Count > 0)
            {
                FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
                header.Controls.Add(new Label { Text = group.Text, AutoSize = true });
                foreach (IBaseButton headerButton in group.CustomHeaderButtons)
                {
                    Button button = new Button { Text = headerButton.Caption, AutoSize = true };
                    button.Click += (sender, e) => group.OnCustomButtonClick(headerButton);
                    header.Controls.Add(button);
                }
                Controls.Add(header);
            }
            foreach (BaseLayoutItem item in group.Items)
            {
                if (item is LayoutControlGroup innerGroup)
                    Arrange(innerGroup);
                else if (item is LayoutControlItem controlItem && controlItem.Control != null)
                {
                    controlItem.Control.Dock = DockStyle.Fill;
                    Controls.Add(controlItem.Control);
                    controlItem.Control.BringToFront();
                }
            }
        }
    }
}
