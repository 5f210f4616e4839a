/*
 * Declares the engine contract: Init sets size, demo length and background color, Start runs it,
 * and Sound exposes the audio controls.
 */
using System.Windows.Controls;
using System.Windows.Media;



namespace Project_7.Demo_Engine_Interfaces
{
    public interface IDemoEngine
    {
        void Init(int width, int height, int demoLength, Color BgColor);
        void Start();
        ISoundControl Sound { get; }
    }
}
