/*
 * A PeObject subtype with no members of its own; ParticleEngine keeps a list of them.
 */
using System.Windows;


namespace Project_7.Particle_Engine
{
    public class Actuator : PeObject
    {
    }
}
