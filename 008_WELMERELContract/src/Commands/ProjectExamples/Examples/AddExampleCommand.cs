/*
 * Bus command taking a Name, with a string ReturnId slot left null until assigned.
 */
namespace WELMEREL.Contract.Commands.ProjectExamples.Examples
{
    using NY.Common.Bus;

    public class AddExampleCommand : Command
    {
        public string Name { get; set; }

        public string ReturnId { get; set; }
    }
}
