// Stand-in for DevExpress XAF's database updater, written from its callers.
using System;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp.Updating
{
    public class ModuleUpdater
    {
        public ModuleUpdater(Session session, Version currentDBVersion) { }
        public virtual void UpdateDatabaseAfterUpdateSchema() { }
    }
}
