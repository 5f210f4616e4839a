/*
 * Contract every demo effect implements: Init with a size (height before width, unlike the
 * engine's Init), Tick once per frame with a delta, Start, Stop and an Id.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Project_7.Demo_Engine;
namespace Project_7.Demo_Engine_Interfaces
{
    public interface IEffect
    {
        void Init(int height, int width);
        void Tick(double delta);
        void Start();
        void Stop();
        string Id { get; }
    }

   
}
