/*
 * Carries a project path, a note and that note's contents as a string array.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class SetSettingCommand : Command
    {
        public string ProjectFilePath { get; set; }

        public string Note { get; set; }

        public string[] Contents { get; set; }

        public SetSettingCommand(string projectPath, string note, string[] contents)
        {
            ProjectFilePath = projectPath;
            Note = note;
            Contents = contents;
        }

        /// <summary>
        /// Wraps a single content in a one-element array, so a null content becomes an array
        /// holding one null.
        /// </summary>
        public SetSettingCommand(string projectPath, string note, string content)
        {
            ProjectFilePath = projectPath;
            Note = note;
            Contents = new[] {content};
        }
    }
}
