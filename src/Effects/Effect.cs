/*
 * Base class for the demo's effects, implementing IEffect. Subclasses supply Start, Stop, Tick and
 * Id, while Init records the panel size and builds the Canvas that DrawingPanel returns.
 * DrawingPanel is null until Init has run.
 */
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

namespace Project_7.Effects
{
    public abstract class Effect : Project_7.Demo_Engine_Interfaces.IEffect
    {
        protected int panelHeight, panelWidth;
        protected System.Windows.Controls.Canvas drawPanel = null;


        protected double totaltime = 0;
        protected double timeToLive = 0;

        public abstract void Start();
        public abstract void Stop();
        public abstract string Id 
        { 
            get; 
        }
        public abstract void Tick(double delta);

        public virtual void Init(int height, int width)
        {
            panelHeight = height;
            panelWidth = width;
            // Each call to Init creates a new canvas, so a caller that read DrawingPanel earlier
            // keeps the old one.
            drawPanel = new System.Windows.Controls.Canvas();
            drawPanel.Height = height;
            drawPanel.Width = width;
        }

        virtual public Canvas DrawingPanel
        {
            get
            {
                return this.drawPanel;
            }
        }
    }
}
