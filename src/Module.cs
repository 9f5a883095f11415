/*
 * Empty XAF module, which ModelApplication adds to its Modules list.
 */
using DevExpress.ExpressApp;

namespace QuabeRa.Model.UI
{
    public sealed class ModelUIModule : ModuleBase
    {
    }
}
