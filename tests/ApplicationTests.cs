/*
 * These tests drive the model application headlessly, without a message loop: each one writes an
 * XML object file next to the test binaries, starts the application on it, and then inspects or
 * pokes the resulting views, grids and forms. Shared process state includes SoftwareSingleton, the
 * default skin, the open-forms list and files on disk, so tests run one at a time. Launched
 * browser calls are observed through a log file that IExploreCalls polls. Dispose closes every
 * form a test leaves open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.SystemModule;
using DevExpress.ExpressApp.Win.Layout;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Builder.Core.Model;
using QuabeRa.Core.Builder;
using QuabeRa.Model.UI.App;
using Xunit;
using Edition = QuabeRa.Core.Builder.SoftwareSingleton.SoftwareNameType;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuabeRa.Model.UI.Tests
{
    public class ApplicationTests : IDisposable
    {
        /// <summary>
        /// Software Oid 1 lists BO Oid 3 in its BOs, so its grid has one saved row; tests reading
        /// Oid 1 or row 0 rely on this.
        /// </summary>
        private const string Software = "<Software Oid='1' Name='Test' BOs='3' /><BO Oid='3' />";
        private const string Database = Software + "<Brander Oid='2' />";
        private static readonly string StartupPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        private static readonly string IExploreLog = Path.GetTempPath() + "iexplore.log";

        /// <summary>
        /// Runs once before any test. The process gets a temp data home and a log path, and the
        /// stubs folder four levels above the output folder goes ahead of the existing PATH, so
        /// programs started by name resolve there first.
        /// </summary>
        static ApplicationTests()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.GetTempPath() + "quabera");
            Environment.SetEnvironmentVariable("IEXPLORE_LOG", IExploreLog);
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(StartupPath + "/../../../../stubs") + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>
        /// Runs after each test. The open-forms list is copied first, because disposing a form
        /// removes it from that list while it is being enumerated.
        /// </summary>
        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        // As Program does, with no message loop.
        private static BranderModelApplication Start(string objects = Database, Edition edition = Edition.VBForum)
        {
            File.WriteAllText(StartupPath + "/Test.xml", "<Objects>" + objects + "</Objects>");
            BranderModelApplication application = new BranderModelApplication();
            application.ConnectionString = "Test.xml";
            SoftwareSingleton.SoftwareName = edition;
            application.Setup();
            application.ShowMainWindow();
            return application;
        }

        private static DetailView View(XafApplication application) => (DetailView)application.MainWindow.View;
        private static GridControl Grid(XafApplication application) => View(application).Control.Controls.OfType<GridControl>().Single();
        private static Form Form(Frame window) => (Form)window.Template;
        /// <summary>
        /// Reads the button captions of the single ToolStrip inside the form's first child control.
        /// </summary>
        private static string[] Buttons(Form form) => form.Controls[0].Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();

        /// <summary>
        /// Calls a protected event-raising method through reflection, imitating user input that
        /// would otherwise need a running message loop.
        /// </summary>
        private static void Invoke(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        /// <summary>
        /// Double-clicks row 0, the saved BO, and returns the newest open form, which is the window
        /// the double-click opened.
        /// </summary>
        private static Form OpenSavedBO(XafApplication application)
        {
            Grid(application).CurrentCell = Grid(application).Rows[0].Cells[0];
            Invoke(Grid(application), "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            return Application.OpenForms.Cast<Form>().Last();
        }

        /// <summary>
        /// Expects the controller to own exactly one action and runs it as a SimpleAction.
        /// </summary>
        private static void Execute<T>(XafApplication application) where T : DevExpress.ExpressApp.Controller =>
            ((SimpleAction)application.MainWindow.GetController<T>().Actions.Single()).DoExecute();

        /// <summary>
        /// Polls at most 100 times, 100 ms apart, so for up to about ten seconds, until the log
        /// holds at least count lines. For example, count 2 keeps waiting while only one call is
        /// logged. It reads the file whatever the outcome.
        /// </summary>
        private static string[] IExploreCalls(int count)
        {
            for (int i = 0; i < 100 && (!File.Exists(IExploreLog) || File.ReadAllLines(IExploreLog).Length < count); i++)
                Thread.Sleep(100);
            return File.ReadAllLines(IExploreLog);
        }

        [Fact]
        public void StartRunsUpdaterAndOpensMainWindow()
        {
            Assert.True(Form(Start().MainWindow).Visible);
            Assert.Equal("Test", SoftwareSingleton.Software.Name);
            // The updater writes Security="false" back into the object file during startup.
            Assert.Contains("Security=\"false\"", File.ReadAllText(StartupPath + "/Test.xml"));
        }

        [Fact]
        public void NavigationItemsFollowSoftwareFlags()
        {
            Func<XafApplication, string[]> captions = a => a.MainWindow.GetController<ShowNavigationItemController>().ShowNavigationItemAction.Items[0].Items.Select(i => i.Caption).ToArray();
            // The default data sets no flags, so only the model item appears; turning on the three
            // flags adds five more items.
            Assert.Equal(new[] { "Software Model" }, captions(Start()));
            Assert.Equal(new[] { "Software Model", "Charts", "Reports", "Roles", "Users", "My Details" },
                captions(Start("<Software Charts='true' Reports='true' Security='true' /><Brander />")));
        }

        [Fact]
        public void SoftwareItemOpensEditionDetailViewInMainWindow()
        {
            BranderModelApplication application = Start();
            Assert.Equal("TSBBrander_Software_DetailView", View(application).Id);
            Assert.Equal(DevExpress.ExpressApp.Editors.ViewEditMode.Edit, View(application).ViewEditMode);
            Assert.Equal(1, ((Software)View(application).CurrentObject).Oid);
        }

        [Fact]
        public void SkinSetFromBranderOnlyWhenGiven()
        {
            UserLookAndFeel.Default.SetSkinStyle("Before");
            // An empty SoftwareSkin must leave the skin set before Start unchanged.
            Start(Software + "<Brander SoftwareSkin='' />");
            Assert.Equal("Before", UserLookAndFeel.Default.SkinName);
            Start(Software + "<Brander SoftwareSkin='Blue' />");
            Assert.Equal("Blue", UserLookAndFeel.Default.SkinName);
        }

        [Fact]
        public void UserModelDifferencesSavedWhenMainWindowCloses()
        {
            string store = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\TSbuilder\TSbuilder_1\TSsoftware.TSB";
            // The store is deleted first, so the assertion proves that closing the window wrote
            // it.
            File.Delete(store);
            Form(Start().MainWindow).Close();
            Assert.Contains("<ModelDifference", File.ReadAllText(store));
        }

        [Fact]
        public void WindowIconFromIconFileInVBForum()
        {
            // Any icon file placed in the output folder is enough; the assertion checks only that
            // the window no longer has the default form icon.
            using (FileStream stream = File.Create(StartupPath + @"\Icon.ico"))
                SystemIcons.Warning.Save(stream);
            Assert.NotSame(new Form().Icon, Form(Start().MainWindow).Icon);
            File.Delete(StartupPath + @"\Icon.ico");
        }

        [Fact]
        public void HelpOpensBranderHelpInVBForumAndHelpSiteElsewhere()
        {
            File.Delete(IExploreLog);
            // With an empty HelpFilePath nothing is launched; the final assertion confirms this,
            // because exactly two calls are logged in total.
            Execute<Controller.HelpFileController>(Start(Software + "<Brander HelpFilePath='' />"));
            Execute<Controller.HelpFileController>(Start(Software + "<Brander HelpFilePath='/help.html' />"));
            // Waits for the first call before the next run, so the two log lines appear in a fixed
            // order.
            IExploreCalls(1);
            Execute<Controller.HelpFileController>(Start(Database, Edition.VBExpert));
            Assert.Equal(new[] { "IExplore.exe /help.html", "IExplore.exe http://help.example/vbforum/" }, IExploreCalls(2));
        }

        [Fact]
        public void BranderItemsOnSoftwareDetailViewInVBForumOnly()
        {
            string brander = Software + "<Brander StaticImages='11 12' Browser='13 14' Hyperlinks='15 16' /><StaticImage Oid='11' /><StaticImage Oid='12' />"
                + "<Browser Oid='13' Url='about:blank' /><Browser Oid='14' Url='about:blank' /><StaticHyperlink Oid='15' /><StaticHyperlink Oid='16' />";
            DetailView view = View(Start(brander));
            // Both images fold into one BannerItem, while each browser and hyperlink Oid gets its
            // own item whose id ends with that Oid.
            Assert.Equal(new[] { "BannerItem", "Browser13", "Browser14", "Hyperlink15", "Hyperlink16" }, view.Items.Select(i => i.Id));
            Assert.Equal(2, view.Items[0].Control.Controls.OfType<PictureBox>().Count());
            Assert.IsType<WebBrowser>(view.Items[1].Control);
            Assert.Empty(View(Start()).Items);
            Assert.Empty(View(Start(brander, Edition.VBExpert)).Items);
        }

        [Fact]
        public void HyperlinkItemShowsCaptionAndOpensUrl()
        {
            File.Delete(IExploreLog);
            // The StaticHyperlink's Caption becomes the link text, and its Url is what the click
            // launches.
            LinkLabel link = (LinkLabel)View(Start(Software + "<Brander Hyperlinks='5' /><StaticHyperlink Oid='5' Caption='Home' Url='http://home.example/' />")).Items.Single().Control;
            Invoke(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
            Assert.Equal("Home", link.Text);
            Assert.Equal(new[] { "IExplore.exe http://home.example/" }, IExploreCalls(1));
        }

        [Fact]
        public void BOGridEditsNewRowsOnlyAndOnlyWhenNested()
        {
            BranderModelApplication application = Start();
            GridControl grid = Grid(application);
            grid.CurrentCell = grid.Rows[0].Cells["Name"];
            // Row 0 is the saved BO, so editing is refused; the new-row placeholder accepts
            // editing.
            Assert.False(grid.BeginEdit(false));
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["Name"];
            Assert.True(grid.BeginEdit(false));
            // Starting an edit on the new row has already added a BO to the software's collection,
            // and that BO is still unsaved.
            BO added = ((Software)View(application).CurrentObject).BOs.Last();
            Assert.True(added.Session.IsNewObject(added));

            // Shown as a root view instead of nested in the software detail view, the same BO list
            // is fully read-only.
            ShowViewParameters root = new ShowViewParameters { CreatedView = application.CreateListView(application.CreateObjectSpace(), "BO_ListView") };
            application.ShowView(root, null);
            Assert.True(((GridControl)root.CreatedView.Control).ReadOnly);
        }

        [Fact]
        public void BOListOpensEditionBODetailView()
        {
            // The opened window's caption is the id of the detail view, which depends on the
            // edition.
            Assert.Equal("TSBBrander_BO_DetailView", OpenSavedBO(Start()).Text);
            Assert.Equal("TSB_BO_DetailView", OpenSavedBO(Start(Database, Edition.VBExpert)).Text);
        }

        [Fact]
        public void LayoutCustomizationFormDisabledOnSoftwareDetailView()
        {
            Assert.False(((XafLayoutControl)View(Start()).Control).EnableCustomizationForm);
        }

        [Fact]
        public void CreateSetupBuildsInstallationFolder()
        {
            // The old folder is removed, so every file checked below comes from this run.
            string setup = StartupPath + "/Setup/TSbuilder_1/";
            if (Directory.Exists(setup))
                Directory.Delete(setup, true);
            Execute<Controllers.BuildSoftwareController>(Start());
            using (FileStream stream = File.OpenRead(setup + "ClientConfiguration.xml"))
            {
                // The generated configuration records the Oid of the software and the edition
                // active at Start.
                ClientConfiguration config = (ClientConfiguration)new XmlSerializer(typeof(ClientConfiguration)).Deserialize(stream);
                Assert.Equal(1, config.SoftwareID);
                Assert.Equal(Edition.VBForum, config.SoftwareName);
            }
            Assert.True(File.Exists(setup + "Test.xml"));
        }

        [Fact]
        public void CreateSetupOnlyOnSoftwareDetailView()
        {
            BranderModelApplication application = Start();
            Assert.Contains("Create Setup", Buttons(Form(application.MainWindow)));
            // The BO window opened from the grid shows only Help, so Create Setup belongs to the
            // software detail view.
            Assert.Equal(new[] { "Help" }, Buttons(OpenSavedBO(application)));
        }
    }
}
