/*
 * Carries a string Id with new BelongNo and FenBuName values, which match the like-named
 * properties of Fbfx, whose own Id is Int64.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.System
{
    public class UpdateFbfxCodeAndNameCommand : Command
    {
        public string Id { get; set; }

        public string BelongNo { get; set; }

        public string FenBuName { get; set; }


        public UpdateFbfxCodeAndNameCommand(string id, string belongNo, string fenBuName)
        {
            this.Id = id;
            this.BelongNo = belongNo;
            this.FenBuName = fenBuName;
        }
    }
}
