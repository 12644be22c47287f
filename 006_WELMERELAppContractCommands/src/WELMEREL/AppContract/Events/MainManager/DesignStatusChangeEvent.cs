using System;

namespace WELMEREL.AppContract.Events.MainManager
{
    /// <summary>
    /// 设计状态改变
    /// </summary>
    public class DesignStatusChangeEvent : NY.Common.Bus.Event
    {
        /// <summary>
        /// dateTime goes to a DateTime property inherited from the Event base; this class does not
        /// declare it.
        /// </summary>
        public DesignStatusChangeEvent(bool designStatus, DateTime dateTime)
        {
            this.DesignStatus = designStatus;
            this.DateTime = dateTime;
        }

        public bool DesignStatus { get; set; }
    }
}
