// Stand-in for the RandomExtensions library: more draws from System.Random.
#region

using System;

#endregion

namespace RandomExtensions
{
    public static class RandomBoolExtensions
    {
        public static bool NextBool(this Random random)
        {
            return random.Next(2) == 0;
        }
    }
}
