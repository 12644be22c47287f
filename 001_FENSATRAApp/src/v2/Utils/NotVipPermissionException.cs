/*
 * Business exception for failed VIP permission checks. Because it derives from BizException,
 * Log4NetLog never reports it.
 */
using NY.Common.Exceptions;

namespace FENSATRA.App.v2.Utils
{
    public class NotVipPermissionException : BizException
    {
        public NotVipPermissionException() : base(string.Empty)
        {

        }

        public NotVipPermissionException(string message) : base(message)
        {
            
        }
    }
}
