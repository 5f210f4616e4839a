/*
 * A plain data holder with public position, color, intensity and Dx, Dy, Dz fields, and no
 * behavior.
 */
namespace Project_7.Particle_Engine
{
    public class Particle
    {
        public double X;
        public double Y;
        public double Z;
        public int color;
        public double Intensity;
        public double Dx;
        public double Dy;
        public double Dz;
    }
}
