/*
 * Bus command bundling an integer DataVersion with three lists of Tags entities: aliases, tag
 * infos and tag values, each null until assigned.
 */
namespace WELMEREL.Contract.Commands.Tags
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Tags;

    public class ImportDataCommand : Command
    {
        public int DataVersion { get; set; }
        public List<Alias> Aliases { get; set; }
        public List<TagInfo> TagInfos { get; set; }
        public List<TagValue> TagValues { get; set; }
    }
}
