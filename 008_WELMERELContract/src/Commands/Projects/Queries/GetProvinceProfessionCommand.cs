/*
 * Bus command taking a database path, with a ResultModel whose ProvinceId and ProfessionId are
 * nullable, so either may be absent.
 */
namespace WELMEREL.Contract.Commands.Projects.Queries
{
    using NY.Common.Bus;

    public class GetProvinceProfessionCommand : Command
    {
        public string DbPath { get; set; }
        public ResultModel ReturnResult { get; set; }

        public class ResultModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
        }
    }
}
