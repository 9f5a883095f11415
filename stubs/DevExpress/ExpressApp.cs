// Stand-in for DevExpress XAF (DevExpress.ExpressApp), written from its callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Editors;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Win.Editors;
using DevExpress.ExpressApp.Win.Layout;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp
{
    public enum ViewType { Any, ListView, DetailView }
    public enum Nesting { Any, Root, Nested }
    public enum TargetWindow { Default, Current }
    public enum TemplateContext { View, ApplicationWindow }

    public class CreateCustomTemplateEventArgs : EventArgs { }

    public class CreateCustomModelDifferenceStoreEventArgs : HandledEventArgs
    {
        public DictionaryDifferenceStore Store { get; set; }
    }

    public class ShowViewParameters
    {
        public View CreatedView { get; set; }
        public TemplateContext Context { get; set; }
        public TargetWindow TargetWindow { get; set; }
    }

    public class DictionaryNode
    {
        internal readonly XElement Element;
        internal DictionaryNode(XElement element) { Element = element; }
        public DictionaryNode(string name) : this(new XElement(name)) { }
        public void SetAttribute(string name, string value) => Element.SetAttributeValue(name, value);
        public string GetAttributeValue(string name) => (string)Element.Attribute(name);
    }

    public abstract class DictionaryDifferenceStore
    {
        public abstract DictionaryNode Load();
        public abstract void Save(DictionaryNode differences);
    }

    // Kept by XpoDictionaryDifferenceStore.
    public class ModelDifference : XPObject
    {
        public ModelDifference(Session session) : base(session) { }
        public string Xml { get; set; }
    }

    public class XpoDictionaryDifferenceStore : DictionaryDifferenceStore
    {
        private readonly Session session;
        public XpoDictionaryDifferenceStore(ObjectSpace objectSpace) { session = objectSpace.Session; }

        public override DictionaryNode Load()
        {
            ModelDifference difference = session.FindObject<ModelDifference>(null);
            return new DictionaryNode(difference == null ? new XElement("Application") : XElement.Parse(difference.Xml));
        }

        public override void Save(DictionaryNode differences)
        {
            (session.FindObject<ModelDifference>(null) ?? new ModelDifference(session)).Xml = differences.Element.ToString();
            session.CommitChanges();
        }
    }

    public class ObjectSpace
    {
        public ObjectSpace(Session session) { Session = session; }
        public Session Session { get; }
    }

    public class ModuleBase
    {
        internal IEnumerable<Type> TypesOf(Type baseType) => GetType().Assembly.GetTypes().Where(t => !t.IsAbstract && baseType.IsAssignableFrom(t));
    }

    public class XafApplication
    {
        private DictionaryDifferenceStore userDifferenceStore;
        private DictionaryNode userDifferences;

        public List<ModuleBase> Modules { get; } = new List<ModuleBase>();
        public string ConnectionString { get; set; }
        public string StartupPath { get; } = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        public DictionaryNode Model { get; private set; }
        public Window MainWindow { get; private set; }
        public event EventHandler<CreateCustomTemplateEventArgs> CreateCustomTemplate;
        public event EventHandler<CreateCustomModelDifferenceStoreEventArgs> CreateCustomUserModelDifferenceStore;

        /// <summary>
        /// The model here comes only from Model.xafml beside the executable, not from the modules
        /// as in XAF. A CreateCustomUserModelDifferenceStore handler must set Store, since there is
        /// no file fallback as in XAF. Every ModuleUpdater runs on each call with a zero Version,
        /// not only when XAF's database update check asks for it.
        /// </summary>
        public virtual void Setup()
        {
            Model = new DictionaryNode(XElement.Load(Path.Combine(StartupPath, "Model.xafml")));
            CreateCustomModelDifferenceStoreEventArgs args = new CreateCustomModelDifferenceStoreEventArgs();
            CreateCustomUserModelDifferenceStore(this, args);
            userDifferenceStore = args.Store;
            // These differences are never merged into Model and are written back unchanged when
            // the main form closes, whereas XAF applies them to the model.
            userDifferences = userDifferenceStore.Load();
            ObjectSpace objectSpace = CreateObjectSpace();
            foreach (ModuleBase module in Modules)
                foreach (Type type in module.TypesOf(typeof(ModuleUpdater)))
                    ((ModuleUpdater)Activator.CreateInstance(type, objectSpace.Session, new Version())).UpdateDatabaseAfterUpdateSchema();
            objectSpace.Session.CommitChanges();
        }

        // Main window showing the first navigation item.
        public Window ShowMainWindow()
        {
            MainWindow = CreateWindow(true);
            ((Form)MainWindow.Template).FormClosed += new FormClosedEventHandler(MainForm_FormClosed);
            SingleChoiceAction navigation = MainWindow.GetController<ShowNavigationItemController>().ShowNavigationItemAction;
            // This always opens the first item of the first group, so the model needs at least one
            // of each. XAF opens the startup navigation item when the model names one.
            navigation.DoExecute(navigation.Items[0].Items[0]);
            return MainWindow;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e) => userDifferenceStore.Save(userDifferences);

        private Window CreateWindow(bool isMain)
        {
            CreateCustomTemplate(this, new CreateCustomTemplateEventArgs());
            return new Window(this, isMain);
        }

        public ObjectSpace CreateObjectSpace() => new ObjectSpace(new Session(Path.Combine(StartupPath, ConnectionString)));

        public string FindListViewId(Type type) => type.Name + "_ListView";

        public ListView CreateListView(ObjectSpace objectSpace, string listViewId)
        {
            Type type = Session.FindType(listViewId.Replace("_ListView", ""));
            return new ListView(this, objectSpace, type, new BindingList<object>(objectSpace.Session.Objects.Where(type.IsInstanceOfType).ToList<object>()), true);
        }

        public DetailView CreateDetailView(ObjectSpace objectSpace, string detailViewId, bool isRoot, object obj) => new DetailView(this, objectSpace, detailViewId, obj, isRoot);

        public void ShowView(ShowViewParameters parameters, Window sourceWindow)
        {
            if (parameters.CreatedView == null)
                return;
            Window window = parameters.TargetWindow == TargetWindow.Current ? sourceWindow : CreateWindow(false);
            window.SetView(parameters.CreatedView);
            ((Form)window.Template).Show();
        }
    }

    public class Controller : Component
    {
        public XafApplication Application { get; internal set; }
        public Frame Frame { get; internal set; }
        public List<ActionBase> Actions { get; } = new List<ActionBase>();
        /// <summary>
        /// A plain bool here, set only from the target rules in Activate or by Window. In XAF it is
        /// a BoolList that other code can also switch off by key.
        /// </summary>
        public bool Active { get; internal set; }

        protected void RegisterActions(IContainer components)
        {
            foreach (ActionBase action in components?.Components.OfType<ActionBase>() ?? new ActionBase[0])
            {
                action.Controller = this;
                Actions.Add(action);
            }
        }

        protected internal virtual void OnFrameAssigned() { }
        protected internal virtual void OnActivated() { }
        protected internal virtual void OnDeactivated() { }
    }

    public class WindowController : Controller { }

    public class ViewController : Controller
    {
        public View View { get; private set; }
        public ViewType TargetViewType { get; set; }
        public Type TargetObjectType { get; set; }
        public Nesting TargetViewNesting { get; set; }
        public Type TypeOfView { get; set; }

        internal void Activate(View view)
        {
            if (Active)
                OnDeactivated();
            View = view;
            Active = view.Fits(TargetViewType, TypeOfView, TargetObjectType) && (TargetViewNesting == Nesting.Any || (TargetViewNesting == Nesting.Root) == view.IsRoot);
            if (Active)
                OnActivated();
        }
    }

    public class Frame
    {
        private object template;

        public Frame(XafApplication application)
        {
            foreach (ModuleBase module in application.Modules)
                foreach (Type type in module.TypesOf(this is Window ? typeof(Controller) : typeof(ViewController)))
                {
                    Controller controller = (Controller)Activator.CreateInstance(type);
                    controller.Application = application;
                    controller.Frame = this;
                    Controllers.Add(controller);
                }
            foreach (Controller controller in Controllers)
                controller.OnFrameAssigned();
        }

        public List<Controller> Controllers { get; } = new List<Controller>();
        public View View { get; private set; }
        public event EventHandler TemplateChanged;

        public object Template
        {
            get { return template; }
            set
            {
                template = value;
                TemplateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public T GetController<T>() where T : Controller => Controllers.OfType<T>().FirstOrDefault();

        public virtual void SetView(View view)
        {
            View = view;
            foreach (ViewController controller in Controllers.OfType<ViewController>())
                controller.Activate(view);
        }
    }

    public class Window : Frame
    {
        private readonly Panel content = new Panel { Dock = DockStyle.Fill };

        public Window(XafApplication application, bool isMain) : base(application)
        {
            foreach (WindowController controller in Controllers.OfType<WindowController>())
                if (isMain || !(controller is ShowNavigationItemController))
                {
                    controller.Active = true;
                    controller.OnActivated();
                }
            Form form = new Form { Size = new System.Drawing.Size(900, 600) };
            form.Controls.Add(content);
            if (isMain)
            {
                TreeView tree = new TreeView { Dock = DockStyle.Left, Width = 180 };
                foreach (ChoiceActionItem group in GetController<ShowNavigationItemController>().ShowNavigationItemAction.Items)
                {
                    TreeNode node = tree.Nodes.Add(group.Caption);
                    foreach (ChoiceActionItem item in group.Items)
                        node.Nodes.Add(item.Caption).Tag = item;
                }
                tree.ExpandAll();
                tree.NodeMouseClick += new TreeNodeMouseClickEventHandler(tree_NodeMouseClick);
                form.Controls.Add(tree);
            }
            Template = form;
        }

        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node.Tag != null)
                GetController<ShowNavigationItemController>().ShowNavigationItemAction.DoExecute((ChoiceActionItem)e.Node.Tag);
        }

        public override void SetView(View view)
        {
            base.SetView(view);
            ((Form)Template).Text = view.Id;
            content.Controls.Clear();
            view.Control.Dock = DockStyle.Fill;
            content.Controls.Add(view.Control);
            ToolStrip toolStrip = new ToolStrip();
            foreach (Controller controller in Controllers.Where(c => c.Active))
                foreach (SimpleAction action in controller.Actions.OfType<SimpleAction>().Where(a => view.Fits(a.TargetViewType, a.TypeOfView, a.TargetObjectType)))
                    toolStrip.Items.Add(action.Caption, null, new EventHandler(action.Click));
            content.Controls.Add(toolStrip);
        }
    }

    public abstract class View
    {
        private Control control;

        protected View(XafApplication application, ObjectSpace objectSpace, string id, Type objectType, bool isRoot)
        {
            Application = application;
            ObjectSpace = objectSpace;
            Id = id;
            ObjectType = objectType;
            IsRoot = isRoot;
        }

        protected XafApplication Application { get; }
        public ObjectSpace ObjectSpace { get; }
        public string Id { get; }
        public Type ObjectType { get; }
        public bool IsRoot { get; }
        public object CurrentObject { get; protected set; }
        public event EventHandler ControlsCreating;
        public event EventHandler ControlsCreated;

        public Control Control
        {
            get
            {
                if (control == null)
                {
                    ControlsCreating?.Invoke(this, EventArgs.Empty);
                    control = CreateControl();
                    ControlsCreated?.Invoke(this, EventArgs.Empty);
                }
                return control;
            }
        }

        protected abstract Control CreateControl();

        internal bool Fits(ViewType viewType, Type typeOfView, Type objectType) =>
            (viewType == ViewType.Any || (viewType == ViewType.ListView) == (this is ListView))
            && (typeOfView == null || typeOfView.IsInstanceOfType(this))
            && (objectType == null || objectType.IsAssignableFrom(ObjectType));
    }

    public class ListView : View
    {
        private readonly IList collection;

        public ListView(XafApplication application, ObjectSpace objectSpace, Type objectType, IList collection, bool isRoot)
            : base(application, objectSpace, objectType.Name + "_ListView", objectType, isRoot)
        {
            this.collection = collection;
            Editor.ProcessSelectedItem += new EventHandler(Editor_ProcessSelectedItem);
            DetailViewId = objectType.Name + "_DetailView";
        }

        /// <summary>
        /// This is always a GridListEditor, whereas XAF picks the list editor from the model.
        /// </summary>
        public ListEditor Editor { get; } = new GridListEditor();
        public string DetailViewId { get; set; }

        protected override Control CreateControl() => Editor.CreateControls(collection);

        private void Editor_ProcessSelectedItem(object sender, EventArgs e) =>
            Application.ShowView(new ShowViewParameters { CreatedView = Application.CreateDetailView(ObjectSpace, DetailViewId, true, Editor.FocusedObject) }, null);
    }

    public class DetailView : View
    {
        public DetailView(XafApplication application, ObjectSpace objectSpace, string id, object obj, bool isRoot)
            : base(application, objectSpace, id, obj.GetType(), isRoot)
        {
            CurrentObject = obj;
        }

        public ViewEditMode ViewEditMode { get; set; }
        public List<DetailViewItem> Items { get; } = new List<DetailViewItem>();

        public void AddItem(DetailViewItem item) => Items.Add(item);

        protected override Control CreateControl()
        {
            XafLayoutControl layout = new XafLayoutControl();
            // Editors come from the object's declared public properties by reflection, not from
            // model view items as in XAF. IList values become nested list views.
            foreach (PropertyInfo property in ObjectType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                object value = property.GetValue(CurrentObject, null);
                if (value is IList)
                {
                    Frame frame = new Frame(Application);
                    frame.SetView(new ListView(Application, ObjectSpace, property.PropertyType.GetGenericArguments()[0], (IList)value, false));
                    layout.Controls.Add(frame.View.Control);
                    continue;
                }
                Control editor = property.PropertyType == typeof(bool) ? (Control)new CheckBox() : new TextBox();
                editor.DataBindings.Add(editor is CheckBox ? "Checked" : "Text", CurrentObject, property.Name);
                editor.Enabled = ViewEditMode == ViewEditMode.Edit;
                layout.Controls.Add(new Label { Text = property.Name });
                layout.Controls.Add(editor);
            }
            foreach (DetailViewItem item in Items)
                layout.Controls.Add(item.Control);
            layout.BindingContext = new BindingContext();
            return layout;
        }
    }
}
