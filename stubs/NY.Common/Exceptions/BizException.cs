// Stand-in for NY.Common.Exceptions (in-house framework): a business error shown to the user.
using System;

namespace NY.Common.Exceptions
{
    public class BizException : Exception
    {
        public BizException(string message) : base(message)
        {
        }
    }
}
