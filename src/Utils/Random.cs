/*
 * Static wrapper around one shared System.Random: Init seeds it, and NextInt and NextDouble draw
 * from it, so Init must run before either.
 */
using System;

namespace Project_7.Utils
{
    public class Random
    {
        private static int _seed;
        private static System.Random _rnd;

        public static void Init(int seed)
        {
            _seed = seed;
            _rnd = new System.Random(seed);
        }

        public static int NextInt()
        {
            return _rnd.Next();
        }

        public static double NextDouble()
        {
            return _rnd.NextDouble();
        }

        
    }
}
