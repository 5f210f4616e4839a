/*
 * A canvas standing for a two-sided card. The front is either an image or an effect's drawing
 * panel, and the back is an image; both are children, with the back collapsed at first.
 * DefineVisibleBG reads the card's plane projection rotation, shows one face and hides the other.
 * Visibility changes only when that method is called.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Project_7.Effects;
using System.Windows.Media.Media3D;

namespace Project_7.ModelItems
{
    public class Card : Canvas
    {
        /// <summary>
        /// Null when the card was built with an effect front.
        /// </summary>
        public Image Front
        {
            get
            {
                return _front;
            }
        }

        /// <summary>
        /// Null when the card was built with an image front.
        /// </summary>
        public Effect FrontEffect
        {
            get
            {
                return _frontEffect;
            }
        }

        public Image Back
        {
            get 
            {
                return _back;
            }
        }
        protected Image _front;
        protected Image _back;
        protected Effect _frontEffect;

        public Card(Image front, Image back)
        {
            _front = front;
            _back = back;

            Children.Clear();

            Children.Add(front);
            Children.Add(back);

            _back.Visibility = Visibility.Collapsed;
            _front.Stretch = Stretch.Fill;
            _back.Stretch = Stretch.Fill;
        }

        /// <summary>
        /// Uses the effect's drawing panel as the front. _front stays null, so DefineVisibleBG
        /// toggles the panel instead.
        /// </summary>
        public Card(Effect front, Image back)
        {
            _frontEffect = front;
            _back = back;

            Children.Clear();

            Children.Add(_frontEffect.DrawingPanel);
            Children.Add(_back);

            _back.Visibility = Visibility.Collapsed;
            _back.Stretch = Stretch.Fill;
        }

        /// <summary>
        /// Acts only when Projection is set, and casts it to PlaneProjection, which throws
        /// InvalidCastException for any other projection type. An axis counts as flipped when its
        /// angle mod 360 lies strictly between 90 and 270. C# keeps the sign of %, so -180 stays
        /// -180 and counts as unflipped.
        /// </summary>
        public void DefineVisibleBG()
        {
            if(this.Projection != null)
            {
                PlaneProjection projection = (PlaneProjection)this.Projection;
                double degreesX = projection.RotationX % 360;
                double degreesY = projection.RotationY % 360;
                double degreesZ = projection.RotationZ % 360;
                bool xFront = false;
                bool yFront = false;
                
                if (degreesX > 90 && degreesX < 270)
                {
                    xFront = true;
                }

                if (degreesY > 90 && degreesY < 270)
                {
                    yFront = true;
                }

                // XOR, because two flips cancel. RotationY of 180 alone gives true and shows the
                // back, while 180 on both X and Y gives false and shows the front. RotationZ does
                // not affect the result.
                bool showFront = xFront ^ yFront;

                if (showFront == false)
                {
                    if (_front != null)
                    {
                        _front.Visibility = Visibility.Visible;
                    }
                    else if (_frontEffect != null)
                    {
                        _frontEffect.DrawingPanel.Visibility = Visibility.Visible;
                    }
                    _back.Visibility = Visibility.Collapsed;
                }
                else
                {
                    if (_front != null)
                    {
                        _front.Visibility = Visibility.Collapsed;
                    }
                    else if (_frontEffect != null)
                    {
                        _frontEffect.DrawingPanel.Visibility = Visibility.Collapsed;
                    }
                    _back.Visibility = Visibility.Visible;
                }
            }
        }

    }
}
