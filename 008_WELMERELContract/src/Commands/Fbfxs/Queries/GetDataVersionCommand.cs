/*
 * Bus command holding only an integer ReturnValue, zero until assigned.
 */
namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    using NY.Common.Bus;

    public class GetDataVersionCommand : Command
    {
        public int ReturnValue { get; set; }
    }
}
