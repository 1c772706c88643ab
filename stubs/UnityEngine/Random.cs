// Stand-in for UnityEngine.Random (Unity engine).
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random sRandom = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : sRandom.Next(min, max);
        }
    }
}
