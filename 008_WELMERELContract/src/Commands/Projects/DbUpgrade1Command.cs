/*
 * Bus command carrying a database path and a user data folder path.
 */
namespace WELMEREL.Contract.Commands.Projects
{
    using NY.Common.Bus;

    public class DbUpgrade1Command : Command
    {
        public string DbPath { get; set; }
        public string UserDataFolder { get; set; }
    }
}
