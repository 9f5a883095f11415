/*
 * Entry point that builds a BranderModelApplication, gives it the "ConnectionString" entry from
 * the application configuration, then calls Setup and Start.
 */
using System;
using System.Configuration;

namespace QuabeRa.Model.UI.App
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            BranderModelApplication application = new BranderModelApplication();
            application.ConnectionString = ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;
            application.Setup();
            application.Start();
        }
    }
}
