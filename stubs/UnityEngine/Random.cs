// Stand-in for UnityEngine.Random: Range (int: max excluded, float: both ends included) from one generator with a fixed seed, started again at each engine reset so runs repeat.
namespace UnityEngine
{
    public static class Random
    {
        const int DefaultSeed = 12345;
        static System.Random generator = new System.Random(DefaultSeed);
        static int currentSeed = DefaultSeed;

        static Random() { EngineLoop.OnReset += () => seed = DefaultSeed; }

        public static int seed
        {
            get { return currentSeed; }
            set { currentSeed = value; generator = new System.Random(value); }
        }

        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(generator.Next(0, (1 << 24) + 1) / (double)(1 << 24));
        }
    }
}
