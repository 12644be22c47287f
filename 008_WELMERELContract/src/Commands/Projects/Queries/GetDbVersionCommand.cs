/*
 * Bus command taking a database path, with an integer ReturnValue zero until assigned.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using NY.Common.Bus;

    public class GetDbVersionCommand : Command
    {
        public string DbPath { get; set; }
        public int ReturnValue { get; set; }
    }
}
