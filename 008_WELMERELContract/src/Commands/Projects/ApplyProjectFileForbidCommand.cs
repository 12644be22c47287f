namespace WELMEREL.Contract.Commands.Projects
{
    using System;
    using NY.Common.Bus;

    /// <summary>
    /// Forbids opening the project file FileName until ForbidExpiration; a time in the past lifts
    /// the lock.
    /// </summary>
    public class ApplyProjectFileForbidCommand : Command
    {
        public string FileName { get; set; }
        public DateTime ForbidExpiration { get; set; }
    }
}
