/*
 * Two fixed groups of InfoType values. StatTable holds StateInfo, ReportInfo and End; UnStatTable
 * holds Article, JobInfo, BidInfo, WinBidInfo and ChgInfo.
 */
using WELMEREL.Contract.Entities.Mbs;
using System.Collections.Generic;

namespace FENSATRA.App.v2.Utils
{
    class MbInfoTypes
    {
        public static readonly List<InfoType> StatTable = new List<InfoType> { InfoType.StateInfo, InfoType.ReportInfo, InfoType.End };
        public static readonly List<InfoType> UnStatTable = new List<InfoType> { InfoType.Article, InfoType.JobInfo, InfoType.BidInfo, InfoType.WinBidInfo, InfoType.ChgInfo };
    }
}
