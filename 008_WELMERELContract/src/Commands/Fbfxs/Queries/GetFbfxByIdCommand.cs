/*
 * Bus command taking a string Id, unlike the int Id of AddFbfxCommand, with a FbfxInfo ReturnInfo
 * slot.
 */
namespace WELMEREL.Contract.Commands.Fbfxs.Queries
{
    using NY.Common.Bus;
    using WELMEREL.Contract.Entities.Fbfxs;

    public class GetFbfxByIdCommand : Command
    {
        public string Id { get; set; }
        public FbfxInfo ReturnInfo { get; set; }
    }
}
