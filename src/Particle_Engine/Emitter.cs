/*
 * A PeObject subtype whose Emit method returns null instead of a particle array.
 */
using System.Windows;
using Project_7.Demo_Engine_Interfaces;
using System.Windows.Controls;

namespace Project_7.Particle_Engine
{
    public class Emitter : PeObject
    {
        public Particle[] Emit()
        {
            return null;
        }

    }
}
