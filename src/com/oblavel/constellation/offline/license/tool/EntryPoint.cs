using System;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using com.oblavel.constellation.offline.license.tool.api;
using com.oblavel.constellation.offline.license.tool.gui;
using com.oblavel.constellation.offline.license.tool.parser;

/**
 * Entrypoint for the OfflineLicenseTool.
 */
namespace com.oblavel.constellation.offline.license.tool
{
    public static class EntryPoint
    {
        // Name of the config file
        private const String ConfigFile = "config.ini";
        private const String LoglevelProperty = "loglevel";
        private const String ActivationProperty = "activation";
        private const String PortProperty = "port";
        private const String SchemeProperty = "scheme";

        private static void SetLogLevel(IniFile iniFile)
        {
            var logLevel = iniFile.Value(LoglevelProperty);
            if (logLevel != null && Enum.TryParse(logLevel, out Logger.Level level))
            {
                Logger.LogLevel = level;
                Logger.Info("Log level set to " + level);
            }
        }

        public static string Scheme = "https";   // The URL scheme of the offline activation API
        public static string HostName = "activation.licensing.example";  // The hostname of the offline activation API
        public static int ActivationPort = 443;
        
        
        // Static HttpClient so that it can be shared between threads.
        private static readonly HttpClient HttpClient;

        // Connection status
        public static volatile bool Connected = false;

        /// <summary>
        /// Configure logging and try to connect to the server.
        /// </summary>
        static EntryPoint()
        {
            // The relative path resolves against the current working directory, not the
            // executable's folder, so launching from elsewhere silently uses the defaults.
            IniFile iniFile = new IniFile(ConfigFile);
            // Log level is set first so the Info messages about host, port and scheme below can
            // pass the filter.
            SetLogLevel(iniFile);
            SetActivationHostPortAndScheme(iniFile);
            // The base address must be built after the ini overrides, because the client cannot
            // change it once requests start.
            HttpClient = new HttpClient {BaseAddress = new UriBuilder{Scheme = Scheme, Host = HostName, Port = ActivationPort}.Uri};
            // The check runs on its own thread started from the static constructor, so it begins
            // the first time EntryPoint is touched, before Main creates the window.
            var connectionThread = new Thread(CheckConnection);
            connectionThread.Start();
        }

        /// <summary>
        /// Background task to continually check the server connection and update the UI labels..
        /// </summary>
        private static async void CheckConnection()
        {
            while (true)
            {
                try
                {
                    // Try to connect to the server every three seconds.
                    // Use GET for trying to access the server.
                    var uriBuilder = new UriBuilder(HttpClient.BaseAddress);
                    // Any success status counts as connected; a non-success status, a timeout, or
                    // a DNS or TLS failure all count as not connected.
                    var response = await HttpClient.GetAsync(uriBuilder.Uri);
                    Connected = response.IsSuccessStatusCode;
                }
                catch (Exception)
                {
                    Connected = false;
                }

                // Update the UI on every run, if it exists.
                _mainWindow?.UpdateConnectionStatus();

                // Thread.Sleep after an await blocks whichever pool thread resumed the method, not
                // necessarily the one started above.
                Thread.Sleep(3000); // Sleep for 3 seconds
            }
        }

        private static void SetActivationHostPortAndScheme(IniFile iniFile)
        {
            var hostname = iniFile.Value(ActivationProperty);
            if (hostname != null)
            {
                HostName = hostname;
                Logger.Info("Activation server set to " + hostname);
            }
            var port = iniFile.Value(PortProperty);
            if (port != null)
            {
                // A non-numeric port throws inside the static constructor, which makes EntryPoint
                // unusable with a TypeInitializationException.
                ActivationPort = Int32.Parse(port);
                Logger.Info("Activation server port set to " + ActivationPort);
            }
            var scheme = iniFile.Value(SchemeProperty);
            if (scheme != null)
            {
                Scheme = scheme;
                Logger.Info("Activation server scheme set to " + scheme);
            }
        }

        private static MainWindow _mainWindow;
        
        /// <summary>
        /// Initial entrypoint to application. Starts main windows and drives application.
        ///
        /// @param args Any arguments provided on the command line.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {

            Logger.Info("Starting OfflineLicenceTool");
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch (Exception exception)
            {
                Logger.Error(String.Format("Exception: {0}", exception));
            }
            // Passing the shared HttpClient makes the API calls and the connection check use the
            // same base address.
            _mainWindow = new MainWindow(new RequestFileParser(), new ActivationServerApi(HttpClient, new ResponseMessageParser()))
            {
                StartPosition = FormStartPosition.CenterScreen,
            };
            
            try
            {
                Application.Run(_mainWindow);
            }
            catch (Exception exception)
            {
                Logger.Error(String.Format("Exception: {0}", exception));
            }
        }
        
    }
}
