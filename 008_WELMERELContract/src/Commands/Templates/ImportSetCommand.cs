/*
 * Bus command carrying a template set's Code, Name, integer Version, GetDateTime, optional
 * ProvinceId and ProfessionId, SortNo and a DbPath; GetDateTime is not nullable, so unset it is
 * DateTime.MinValue.
 */
namespace WELMEREL.Contract.Commands.Templates
{
    using System;
    using NY.Common.Bus;

    public class ImportSetCommand : Command
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public int Version { get; set; }
        public DateTime GetDateTime { get; set; }
        public int? ProvinceId { get; set; }
        public int? ProfessionId { get; set; }
        public int SortNo { get; set; }

        public string DbPath { get; set; }
    }
}
