/*
 * Database updater for this module that adds no data of its own and only runs the base updates
 * after a schema change.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.Xpo;
using DevExpress.ExpressApp.Updating;
using QuabeRa.Builder.Core.BusinessObjects;


namespace QuabeRa.Model.UI
{
	public class Updater : ModuleUpdater
	{
        #region Constructors and Destructors
        /// <summary>
        /// Passes the session and current database version straight to the base updater.
        /// </summary>
        public Updater(Session session, Version currentDBVersion) : base(session, currentDBVersion) {
		}
        #endregion

        #region Custom Code

        public override void UpdateDatabaseAfterUpdateSchema()
        {
            base.UpdateDatabaseAfterUpdateSchema();
            
        }

        #endregion
    
    }
}
