/*
 * Declares PeObject, a particle-engine object that holds a location and a visibility flag in plain
 * properties. It also declares Attractor, which derives from PeObject and adds no members.
 */
namespace Project_7
{
    namespace Particle_Engine
    {
        public class PeObject
        {
            private Location _location;
            private bool _visible;

            public Location Location
            {
                get { return _location; }
                set { _location = value; }
            }

            public bool Visible
            {
                get { return _visible; }
                set { _visible = value; }
            }
        }

        public class Attractor : PeObject
        {
            public Attractor()
            {

            }
        }
    }
}
