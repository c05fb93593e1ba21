/*
 * Allows only one running instance: startup tries to create a named system mutex and, if another
 * process already holds that name, shows a notice and exits.
 */
using System.Windows;
using System.Threading;

namespace Telemetry
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        /// <summary>
        /// Held in a static field so the mutex stays referenced, and owned, for the whole process
        /// lifetime.
        /// </summary>
        static Mutex mutex;
        public App()
        {
            Startup += App_Startup;
        }

        void App_Startup(object sender, StartupEventArgs e)
        {
            bool createdNewMutex;
            mutex = new Mutex(true, "Telemetry", out createdNewMutex);
            // False means the name already existed, so another instance is running.
            if (!createdNewMutex)
            {
                MessageBox.Show("Telemetry is running.");
                System.Environment.Exit(0);
            }
        }
    }
}
