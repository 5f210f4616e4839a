/*
 * Root control of the app. The constructor sizes the page and its background from Preferences and
 * initialises the demo on LayoutRoot. The demo starts once the page and the background music
 * element have both loaded. bgMusic_Loaded sets the music to start one second in, hands the
 * element to the demo and marks the music as loaded.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Project_7.Demo_Engine;
using Project_7.Demo_Engine_Interfaces;


namespace Project_7
{
    public partial class MainPage : UserControl
    {
        private Project7 _demo;

        public MainPage()
        {
            // Required to initialize variables
            InitializeComponent();
            // The page takes its size from Preferences, not from its container.
            Width = Preferences.Width;
            Height = Preferences.Height;

            LayoutRoot.Background = new SolidColorBrush(Preferences.BgColor);
            Loaded += MainPage_Loaded;

            _demo = new Project7();
            _demo.Init(LayoutRoot);
            
        }

        void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            // _demo.Start is reached only after both InitReady and MusicLoaded are true. Until the
            // music has loaded, its own Loaded event calls this handler again.
            if (!_demo.InitReady || !ESingleton.Instance.MusicLoaded)
            {
                bgMusic.Loaded += MainPage_Loaded;
                return;
            }

            _demo.Start();
        }




        public void Start()
        {
            _demo.Start();
        }

        private void bgMusic_Loaded(object sender, RoutedEventArgs e)
        {
            bgMusic.Position = new TimeSpan(0, 0, 0, 1);
            _demo.SetBgMusic(bgMusic);
            ESingleton.Instance.MusicLoaded = true;
        }
    }
}
