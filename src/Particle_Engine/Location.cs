/*
 * A mutable point with X, Y and Z coordinates. Each property reads and writes its own field
 * directly, with no checks.
 */
using System.Windows;

namespace Project_7.Particle_Engine
{
    public class Location
    {
        private double x;
        private double y;
        private double z;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public double Z
        {
            get { return z; }
            set { z = value; }
        }

        


    }
}
