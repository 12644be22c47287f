/*
 * Bus command pairing an integer DataVersion with a FbfxInfo list, which stays null until
 * assigned.
 */
namespace WELMEREL.Contract.Commands.Fbfxs
{
    using System.Collections.Generic;
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Fbfxs;

    public class ImportDataCommand : Command
    {
        public int DataVersion { get; set; }
        public List<FbfxInfo> FbfxInfos { get; set; }
    }
}
