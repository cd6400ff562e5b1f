/*
 * Declares an empty engine world type; it holds no state and does nothing when constructed.
 */
namespace PelmeVex.Engine
{
    class World
    {
        public World()
        {
        }
    }
}
