using System.Windows;

namespace Project_7
{
    /// <summary>
    /// The application that the plug-in starts: it shows MainPage.
    /// </summary>
    public class App : Application
    {
        public App()
        {
            Startup += Application_Startup;
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            RootVisual = new MainPage();
        }
    }
}
