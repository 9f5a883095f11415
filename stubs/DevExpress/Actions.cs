// Stand-in for DevExpress XAF actions, written from its callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.ExpressApp.Actions
{
    /// <summary>
    /// Each property here is plain storage: Window.SetView reads TargetViewType, TypeOfView and
    /// TargetObjectType to pick toolbar buttons. Unlike XAF's ActionBase, this stub has no Active
    /// or Enabled lists that could hide or disable an action.
    /// </summary>
    public abstract class ActionBase : Component
    {
        protected ActionBase(IContainer container) { container?.Add(this); }
        public Controller Controller { get; internal set; }
        public string Caption { get; set; }
        public string Id { get; set; }
        public string ImageName { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public Type TargetObjectType { get; set; }
        public ViewType TargetViewType { get; set; }
        public Type TypeOfView { get; set; }
    }

    public class SimpleActionExecuteEventArgs : EventArgs
    {
        public object CurrentObject { get; internal set; }
    }

    public delegate void SimpleActionExecuteEventHandler(object sender, SimpleActionExecuteEventArgs e);

    public class SimpleAction : ActionBase
    {
        public SimpleAction(IContainer container) : base(container) { }
        public event SimpleActionExecuteEventHandler Execute;
        public void DoExecute() => Execute(this, new SimpleActionExecuteEventArgs { CurrentObject = ((ViewController)Controller).View.CurrentObject });
        internal void Click(object sender, EventArgs e) => DoExecute();
    }

    public class ChoiceActionItem
    {
        public ChoiceActionItem(DictionaryNode info)
        {
            Info = info;
            Caption = info.GetAttributeValue("Caption");
        }

        public string Caption { get; set; }
        public DictionaryNode Info { get; }
        public List<ChoiceActionItem> Items { get; } = new List<ChoiceActionItem>();
    }

    public class SingleChoiceActionExecuteEventArgs : EventArgs
    {
        public SingleChoiceActionExecuteEventArgs(ChoiceActionItem item) { SelectedChoiceActionItem = item; }
        public ChoiceActionItem SelectedChoiceActionItem { get; }
        public ShowViewParameters ShowViewParameters { get; } = new ShowViewParameters();
    }

    public class SingleChoiceAction : ActionBase
    {
        public SingleChoiceAction(IContainer container) : base(container) { }
        public List<ChoiceActionItem> Items { get; } = new List<ChoiceActionItem>();
        public event EventHandler<SingleChoiceActionExecuteEventArgs> Execute;

        // Nothing to hold back: no change events.
        public void BeginUpdate() { }
        public void EndUpdate() { }

        public void DoExecute(ChoiceActionItem item) => Execute(this, new SingleChoiceActionExecuteEventArgs(item));
    }
}
