/*
 * WinApplication that registers ModelUIModule and reads the software name from
 * ClientConfiguration.xml when constructed. Setup then loads the stored Software and Brander into
 * SoftwareSingleton.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using QuabeRa.Builder.Core.BusinessObjects;
using QuabeRa.Builder.Core.Model;
using QuabeRa.Core.Builder;
using QuabeRa.Model.UI;

namespace QuabeRa.Model.Api
{
    public class ModelApplication : WinApplication
    {
        #region Constructors and Destructors
        public ModelApplication()
        {
            Modules.Add(new ModelUIModule());
            // Construction throws if ClientConfiguration.xml is missing or unreadable.
            SoftwareSingleton.SoftwareName = ClientConfiguration.GetLocalConfigFile().SoftwareName;
        }
        #endregion

        #region Custom Code
        public override void Setup()
        {
            base.Setup();
            ObjectSpace objectSpace = CreateObjectSpace();
            // A null criteria returns the first stored object, or null when there is none.
            SoftwareSingleton.Software = objectSpace.Session.FindObject<Software>(null);
            SoftwareSingleton.Brander = objectSpace.Session.FindObject<BusinessObjects.Brander>(null);
        }
        #endregion
    }
}
