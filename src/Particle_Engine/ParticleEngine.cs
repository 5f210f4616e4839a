/*
 * The constructor creates a WriteableBitmap of the given size and shows it in an Image added to
 * the supplied canvas. It also starts empty lists of attractors, actuators and emitters. The Add
 * methods append to those lists without checking for null or duplicates.
 */
using System.Collections.Generic;
using System.Windows.Media.Effects;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;

namespace Project_7.Particle_Engine
{
    public class ParticleEngine
    {
        private WriteableBitmap _imageData;
        private Canvas _drawPanel;
        private IList<Actuator> _actuators;
        private IList<Attractor> _attractors;
        private IList<Emitter> _emitters;

        public ParticleEngine(int width, int height, Canvas drawPanel)
        {
            _drawPanel = drawPanel;
            // Note the argument order: the constructor takes (width, height) in that order, unlike
            // Init elsewhere.
            _imageData = new WriteableBitmap(width, height);
            System.Windows.Controls.Image img_control = new System.Windows.Controls.Image();
            img_control.Source = _imageData;
            // The Image is added to the canvas once, here.
            _drawPanel.Children.Add(img_control);

            _actuators = new List<Actuator>();
            _emitters = new List<Emitter>();
            _attractors = new List<Attractor>();


        }

        /// <summary>
        /// Setting this only replaces the stored reference; the Image stays on the canvas given to
        /// the constructor.
        /// </summary>
        public System.Windows.Controls.Canvas DrawPanel
        {
            get { return _drawPanel; }
            set { _drawPanel = value; }
        }

        public void AddAttractor(Attractor item)
        {
            _attractors.Add(item);
        }

        public void AddActuator(Actuator item)
        {
            _actuators.Add(item);
        }

        public void AddEmitter(Emitter item)
        {
            _emitters.Add(item);
        }


    }
}
