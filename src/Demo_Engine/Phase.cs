/*
 * Declares Phase, an empty class with no fields, properties or methods.
 */
namespace Project_7.Demo_Engine
{
    public class Phase
    {
    }
}
