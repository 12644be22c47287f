/*
 * Holds template version data: the strings BaoYan, FenXiang, Name, SoftVer and Code, and
 * UpdateTime as a DateTime.
 */
using System;

namespace FENSATRA.Contract.Entites.Template
{
    public class TemplateVersionInfo
    {
        public string BaoYan { get; set; }

        public string FenXiang { get; set; }

        public string Name { get; set; }

        public DateTime UpdateTime { get; set; }

        public string SoftVer { get; set; }

        public string Code { get; set; }
    }
}
