using System.Windows.Controls;
using Project_7.Demo_Engine_Interfaces;

namespace Project_7.Demo_Engine
{
    /// <summary>
    /// The engine's shared state, one per process: the layout root, its canvas layers and the sound
    /// control.
    /// </summary>
    public class ESingleton
    {
        private static readonly ESingleton _instance = new ESingleton();

        public static ESingleton Instance
        {
            get { return _instance; }
        }

        public Grid Root { get; set; }
        public ISoundControl SoundControl { get; set; }
        public bool MusicLoaded { get; set; }
        public Canvas Canvas { get; set; }
        public Canvas DrawingCanvas { get; set; }
        public Canvas ForegroundCanvas { get; set; }
    }
}
