/*
 * Bus command taking an InfoUri string, with a Templates Info ReturnInfo null until assigned.
 */
namespace WELMEREL.Contract.Commands.Templates.Queries
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Templates;

    public class GetInfoByUriCommand : Command
    {
        public string InfoUri { get; set; }
        public Info ReturnInfo { get; set; }
    }
}
