// Stand-in for NY.Common.Utils.RandomUtils (in-house framework): written from its callers.
using System;

namespace NY.Common.Utils
{
    public static class RandomUtils
    {
        /// <summary>
        /// 每次不同的种子，连续创建也不会得到相同序列
        /// </summary>
        public static Random CreateRandom()
        {
            return new Random(Guid.NewGuid().GetHashCode());
        }
    }
}
