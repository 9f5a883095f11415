// Stand-in for DevExpress XAF's navigation, written from its callers.
using System;
using System.ComponentModel;
using System.Xml.Linq;
using DevExpress.ExpressApp.Actions;

namespace DevExpress.ExpressApp.SystemModule
{
    public class CustomShowNavigationItemEventArgs : HandledEventArgs
    {
        public CustomShowNavigationItemEventArgs(SingleChoiceActionExecuteEventArgs actionArguments) { ActionArguments = actionArguments; }
        public SingleChoiceActionExecuteEventArgs ActionArguments { get; }
    }

    public class ShowNavigationItemController : WindowController
    {
        public ShowNavigationItemController()
        {
            ShowNavigationItemAction.Execute += new EventHandler<SingleChoiceActionExecuteEventArgs>(ShowNavigationItemAction_Execute);
        }

        public SingleChoiceAction ShowNavigationItemAction { get; } = new SingleChoiceAction(null);
        public event EventHandler<CustomShowNavigationItemEventArgs> CustomShowNavigationItem;

        /// <summary>
        /// Items are read straight from the model's NavigationItems element, one level of groups
        /// holding one level of items. XAF builds them from navigation nodes of any depth.
        /// </summary>
        protected internal override void OnActivated()
        {
            foreach (XElement group in Application.Model.Element.Element("NavigationItems").Elements("Item"))
            {
                ChoiceActionItem groupItem = new ChoiceActionItem(new DictionaryNode(group));
                foreach (XElement item in group.Elements("Item"))
                    groupItem.Items.Add(new ChoiceActionItem(new DictionaryNode(item)));
                ShowNavigationItemAction.Items.Add(groupItem);
            }
            OnItemsInitialized();
        }

        protected virtual void OnItemsInitialized() { }

        private void ShowNavigationItemAction_Execute(object sender, SingleChoiceActionExecuteEventArgs e)
        {
            CustomShowNavigationItemEventArgs args = new CustomShowNavigationItemEventArgs(e);
            CustomShowNavigationItem?.Invoke(this, args);
            string viewId = e.SelectedChoiceActionItem.Info.GetAttributeValue("ViewID");
            if (!args.Handled && viewId != null)
                e.ShowViewParameters.CreatedView = Application.CreateListView(Application.CreateObjectSpace(), viewId);
            Application.ShowView(e.ShowViewParameters, (Window)Frame);
        }
    }
}
