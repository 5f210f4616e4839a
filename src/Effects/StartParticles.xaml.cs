/*
 * Code-behind for a particle UserControl whose XAML storyboards are halted at construction. Start
 * begins both storyboards, and Stop halts only the first.
 */
using System.Windows;
using System.Windows.Controls;

namespace Project_7.Effects
{
    public partial class StartParticles : UserControl
    {
        public StartParticles()
        {
            // Required to initialize variables
            InitializeComponent();
            myStoryBoard.Stop();

        }

        public void Stop()
        {
            myStoryBoard.Stop();
        }

        public void Start()
        {
            myStoryBoard.Begin();
            myStoryBoard2.Begin();
        }

    }
}
