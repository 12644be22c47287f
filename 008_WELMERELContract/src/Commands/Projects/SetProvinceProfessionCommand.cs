/*
 * Bus command carrying a database path and nullable ProvinceId and ProfessionId, so either may be
 * left empty.
 */
namespace WELMEREL.Contract.Commands.Projects
{
    using NY.Common.Bus;

    public class SetProvinceProfessionCommand : Command
    {
        public string DbPath { get; set; }
        public int? ProvinceId { get; set; }
        public int? ProfessionId { get; set; }
    }
}
