/*
 * Wraps a DemoEngine for the page. Init builds the engine on the given Grid with size, length and
 * colour from Preferences, then sets InitReady. SetBgMusic registers a media element as background
 * music, and Start starts the music and then the engine. Init must run before SetBgMusic or Start,
 * since both use the engine it creates.
 */
using System.Windows.Controls;
using Project_7.Demo_Engine;
using Project_7.Demo_Engine_Interfaces;


namespace Project_7
{
    public class Project7
    {
        private IDemoEngine _demoEngine;
        private Grid _layoutRoot;
        private bool _initReady = false;

        public bool InitReady
        {
            get { return _initReady; }
            set { _initReady = value; }
        }

        public void Start()
        {
            StartDemo();
        }

        public void Init(Grid layoutRoot)
        {
            _layoutRoot = layoutRoot;
            InitDemo(layoutRoot);
            _initReady = true;
        }



        private void InitDemo(Grid layoutRoot)
        {
            _demoEngine = new DemoEngine(layoutRoot);
            _demoEngine.Init(Preferences.Width, Preferences.Height, Preferences.Length, Preferences.BgColor);
        }

        private void StartDemo()
        {
            _demoEngine.Sound.StartBgMusic();
            _demoEngine.Start();
        }


        public void SetBgMusic(MediaElement element)
        {
            _demoEngine.Sound.AddBackgroundMusic(element, Preferences.MusicPower);

        }
    }

   
}
