/*
 * An effect that draws nothing. Init only builds the base class's empty canvas, and Start, Stop
 * and Tick do no work, so it can fill an effect slot with a blank panel.
 */
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

namespace Project_7.Effects
{
    public class BlankEffect : Effect
    {
        public override void Init(int height, int width)
        {
            base.Init(height, width);
        }

        public override string Id
        {
            get { return "Blank"; }
        }

        public override void Start()
        {
            
        }

        public override void Stop()
        {
            
        }

        public override void Tick(double delta)
        {
            
        }
    }
}
