/*
 * Bus command carrying a database path and a tag-id-to-value map, so each tag id appears once.
 */
namespace WELMEREL.Contract.Commands.Projects.TagValues
{
    using System.Collections.Generic;
    using NY.Common.Bus;

    public class SetTagValuesCommand : Command
    {
        public string DbPath { get; set; }
        public Dictionary<string, string> TagIdAndValues { get; set; }
    }
}
