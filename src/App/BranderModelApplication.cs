/*
 * Plugs two customizations into the XAF application: where per-user model differences are stored,
 * and which skin the windows use. The constructor subscribes both handlers, so they apply to every
 * instance from creation on. The difference store is a dictionary store persisted through an
 * object space that SoftwareSingleton opens for a local file. The skin name comes from the shared
 * Brander settings.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.LookAndFeel;
using DevExpress.ExpressApp.Updating;
using DevExpress.Xpo;
using System.Security;
using System.Security.Principal;
using QuabeRa.Core.Builder;
using DevExpress.ExpressApp.Actions;
using QuabeRa.Model.Api;
using QuabeRa.Model.Api.BusinessObjects;
using QuabeRa.Builder.Core.Model;


namespace QuabeRa.Model.UI.App
{
    public class BranderModelApplication : ModelApplication
    {
        #region Constructors and Destructors
        public BranderModelApplication() : base()
        {
            CreateCustomTemplate += new EventHandler<CreateCustomTemplateEventArgs>(BranderModelApplication_CreateCustomTemplate);
            CreateCustomUserModelDifferenceStore += new EventHandler<CreateCustomModelDifferenceStoreEventArgs>(BranderModelApplication_CreateCustomUserModelDifferenceStore);
        }
        #endregion
        /// <summary>
        /// Create Difference Store
        /// </summary>
        void BranderModelApplication_CreateCustomUserModelDifferenceStore(object sender, CreateCustomModelDifferenceStoreEventArgs e)
        {
            // Get Config Settings
            ClientConfiguration config = ClientConfiguration.GetLocalConfigFile();

            // Build File Path
            string filepath = string.Format(@"{0}\{1}\{2}\{3}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                                                                "TSbuilder",
                                                                string.Format("TSbuilder_{0}", config.SoftwareID),
                                                                "TSsoftware.TSB");

            // The store keeps model differences in that file through XPO, and setting Handled
            // tells the framework to use it in place of its default store. For a SoftwareID of 7
            // the file is LocalApplicationData\TSbuilder\TSbuilder_7\TSsoftware.TSB.
            DictionaryDifferenceStore store = new XpoDictionaryDifferenceStore(SoftwareSingleton.GetObjectSpace(filepath));
            e.Store = store;
            e.Handled = true;
        }

        /// <summary>
        /// Create Application Skin
        /// </summary>
        void BranderModelApplication_CreateCustomTemplate(object sender, CreateCustomTemplateEventArgs e)
        {
            // Only a non-empty skin name is applied to the global look and feel; otherwise the
            // current skin stays. The handler assigns no template on the event arguments.
            if(SoftwareSingleton.Brander.SoftwareSkin != null && SoftwareSingleton.Brander.SoftwareSkin.Length > 0)
            {
                UserLookAndFeel.Default.SetSkinStyle(SoftwareSingleton.Brander.SoftwareSkin);
            }
        }
    }
}
