/*
 * Builds a single playing card inside a holder canvas and animates both every tick. The holder's
 * plane projection drifts a little in X and Y while rising along Z until it passes 600, then sinks
 * back until it is below -150. The inner card's own projection spins about X and Y by a fixed
 * amount per tick. The card front takes the plasma image when plasma is assigned before Init. Tick
 * always drives plasma, so plasma must be set before the first Tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Project_7.Demo_Engine;
using Project_7.ModelItems;

namespace Project_7.Effects
{
    public class Cards52 : Effect
    {
        const string _id = "Cards52";
        /// <summary>
        /// Init fills cards and cardHolders in parallel. Each holder wraps the card at the same
        /// index: the holder carries the flight path and the card carries the spin.
        /// </summary>
        IList<Card> cards;
        IList<Canvas> cardHolders;
        /// <summary>
        /// Holders that have passed the Z limit of 600. Being in this list switches a holder from
        /// rising to sinking.
        /// </summary>
        IList<Canvas> cardsThatHaveReachedMaxHeight;
        public Plasma plasma; 
        Shaders.Bloom bloom;
        int tick = 0;


        public override void Init(int height, int width)
        {
            base.Init(height, width);
            cardsThatHaveReachedMaxHeight = new List<Canvas>();
            cardHolders = new List<Canvas>();
            cards = new List<Card>();
            drawPanel.Children.Clear();

            int rowId = 0;
            int acol = 0;
            // With a bound of 1, exactly one card and one holder are created.
            for (int i = 0; i < 1; i++)
            {
                var card = new Canvas();
                var c = CreateCard();
                // The quarter turn about Z sits on the card's own projection, so it stays separate
                // from the holder's movement.
                c.Projection = new PlaneProjection();
                ((PlaneProjection)c.Projection).RotationZ = 90;
                var pp = new PlaneProjection();

                card.Projection = pp;
                // Start position. From Z 120, a rise of 5 per tick reaches 605 after 97 ticks.
                pp.GlobalOffsetX = 380;
                pp.GlobalOffsetY = 302;
                pp.GlobalOffsetZ = 120;
                acol++;
                
                if (i != 0 && i % 4 == 0)
                {
                    rowId++;
                    acol = 0;
                }

                cards.Add(c);
                cardHolders.Add(card);
                card.Children.Add(c);
                drawPanel.Children.Add(card);
            }
        }

        private Card CreateCard()
        {
            var cardFront = new Image();
            cardFront.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/Poker-sm-244-Jc.png", UriKind.Relative));
            // The front shares plasma.imageScreen's Source object, and both images use
            // UniformToFill. Without plasma, the front keeps the bitmap loaded above.
            if (plasma != null)
            {
                cardFront.Source = plasma.imageScreen.Source;
                cardFront.Stretch = Stretch.UniformToFill;
                plasma.imageScreen.Stretch = Stretch.UniformToFill;
            }
            var cardBack = new Image();
            cardBack.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Assets/Lucky-Stack-Card-Back.png", UriKind.Relative));

            return new ModelItems.Card(cardFront, cardBack);
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override string Id
        {
            get
            {
                return _id;
            }
        }

        public override void Tick(double delta)
        {
            tick++;
            // plasma must be non-null here, because it is dereferenced without a check.
            plasma.Tick(delta);

            var step = 0.0;
            var aRow = 0;

            // A fresh Random with a fixed seed gives the same sequence on every tick. Next(10) / 5
            // is integer division, so it yields 0 for values 0–4 and 1 for 5–9. Each axis
            // therefore moves by 0 or 1 unit.
            var r = new Random(123);

            var i = 0;
            foreach (var card in cardHolders)
            {
                i++;
                PlaneProjection cpp;
                cpp = (PlaneProjection)card.Projection;

                // A holder rises while Z ≤ 600. Because 600 itself still passes, a start of 120
                // ends the rise at 605.
                if (cpp.GlobalOffsetZ <= 600
                    && !cardsThatHaveReachedMaxHeight.Contains(card))
                {
                    // Holders whose 1-based index is a multiple of 3 drift toward positive X and
                    // Y; all others drift negative. The single holder has i = 1, so it takes the
                    // negative branch.
                    if (i % 3 == 0)
                    {
                        cpp.GlobalOffsetY +=  r.Next(10) / 5;
                        cpp.GlobalOffsetX += r.Next(10) / 5;
                    }
                    else
                    {
                        cpp.GlobalOffsetY -= r.Next(10) / 5;
                        cpp.GlobalOffsetX -= r.Next(10) / 5;
                    }
                    cpp.GlobalOffsetZ += 5;

                }
                else
                {
                    // On the first tick past the limit the holder is only recorded and does not
                    // move. Sinking starts on the next tick.
                    if (!cardsThatHaveReachedMaxHeight.Contains(card))
                    {
                        cardsThatHaveReachedMaxHeight.Add(card);
                    }
                    else
                    {
                        // The holder sinks 5 per tick while Z ≥ -150. From 605 it reaches -150,
                        // takes one more step to -155, and then stays there.
                        if (cpp.GlobalOffsetZ >= -150)
                        {
                            cpp.GlobalOffsetZ -= 5;
                        }
                    }
                }
            }
            
            foreach (var card in cards)
            {
                // step restarts at 0 every tick and grows by 0.2 per card. The first card turns
                // 0.22° about Y and 0.3° about X per tick, and a second card would turn twice
                // that.
                step += 0.2;

                var cpp = (PlaneProjection)card.Projection;

                cpp.RotationY += 1.1 * step;
                cpp.RotationX += 1.5 * step;
                // Called after every rotation change, so the card is re-evaluated for the new
                // angles.
                card.DefineVisibleBG();
                aRow++;
            }
        }
    }
}
