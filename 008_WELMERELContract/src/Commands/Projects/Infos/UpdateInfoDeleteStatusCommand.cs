/*
 * Bus command carrying a database path, an info Id, a bool DeleteStatus and an optional
 * DeleteDateTime.
 */
namespace WELMEREL.Contract.Commands.Projects.Infos
{
    using System;
    using NY.Common.Bus;

    public class UpdateInfoDeleteStatusCommand : Command
    {
        public string DbPath { get; set; }
        public string Id { get; set; }
        public bool DeleteStatus { get; set; }
        public DateTime? DeleteDateTime { get; set; }
    }
}
