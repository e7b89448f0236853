using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValdaLor.MdiTabStrip
{
    /// <summary>The tab of one open MDI child window.</summary>
    public class MdiTab : ToolStripButton
    {
        public MdiTab(Form form) : base(form.Text)
        {
            Form = form;
        }

        public Form Form { get; }
    }

    public class MdiTabStripTabEventArgs : EventArgs
    {
        public MdiTabStripTabEventArgs(MdiTab tab)
        {
            Tab = tab;
        }

        public MdiTab Tab { get; }
    }

    /// <summary>
    /// A strip with one tab per child window of the MDI form that it is placed on: a tab comes
    /// when a child is first activated and goes when the child closes; the active child's tab is
    /// checked, and clicking a tab activates its child.
    /// </summary>
    public class MdiTabStrip : ToolStrip
    {
        private Form mdiForm;

        public MdiTabStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public List<MdiTab> Tabs { get; } = new List<MdiTab>();

        public event EventHandler<MdiTabStripTabEventArgs> TabAdded;

        public event EventHandler<MdiTabStripTabEventArgs> TabRemoved;

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (mdiForm != null)
                mdiForm.MdiChildActivate -= OnMdiChildActivate;
            mdiForm = FindForm();
            if (mdiForm != null)
                mdiForm.MdiChildActivate += OnMdiChildActivate;
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            Form child = mdiForm.ActiveMdiChild;
            if (child != null && Tabs.TrueForAll(t => t.Form != child))
                AddTab(child);
            foreach (MdiTab tab in Tabs)
                tab.Checked = tab.Form == child;
        }

        private void AddTab(Form child)
        {
            var tab = new MdiTab(child);
            tab.Click += (s, e) => child.Activate();
            child.TextChanged += (s, e) => tab.Text = child.Text;
            child.FormClosed += (s, e) =>
            {
                Tabs.Remove(tab);
                Items.Remove(tab);
                tab.Dispose();
                TabRemoved?.Invoke(this, new MdiTabStripTabEventArgs(tab));
            };
            Tabs.Add(tab);
            Items.Add(tab);
            TabAdded?.Invoke(this, new MdiTabStripTabEventArgs(tab));
        }
    }
}
