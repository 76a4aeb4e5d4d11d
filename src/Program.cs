/*
 * Entry point: creates the Engine, runs its loop, and disposes of it once Run returns.
 */
namespace OpenSea
{
    static class Program
    {

        static void Main(string[] args)
        {
            using (Engine core = new Engine())
            {
                core.Run();
            }
        }
    }
}
