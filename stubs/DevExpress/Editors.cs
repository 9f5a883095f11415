// Stand-in for DevExpress XAF editors, written from its callers.
using System;
using System.Collections;
using System.Windows.Forms;

namespace DevExpress.ExpressApp.Editors
{
    public enum ViewEditMode { View, Edit }

    public abstract class DetailViewItem
    {
        private Control control;
        protected DetailViewItem(Type objectType, DictionaryNode info) { Id = info.GetAttributeValue("ID"); }
        public string Id { get; }
        /// <summary>
        /// Built on first read here, whereas in XAF Control stays null until CreateControl runs.
        /// </summary>
        public Control Control => control ?? (control = CreateControlCore());
        protected abstract Control CreateControlCore();
    }

    public abstract class ListEditor
    {
        public event EventHandler ProcessSelectedItem;
        public abstract object FocusedObject { get; }
        public abstract Control CreateControls(IList dataSource);
        protected void OnProcessSelectedItem() => ProcessSelectedItem(this, EventArgs.Empty);
    }
}
