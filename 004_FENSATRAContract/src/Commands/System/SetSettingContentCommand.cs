/*
 * Carries a note and its content strings with no file path, unlike the project-level
 * SetSettingCommand.
 */
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.System
{
    public class SetSettingContentCommand : Command
    {
        public string Note { get; set; }

        public string[] Contents { get; set; }

        public SetSettingContentCommand( string note, string[] contents)
        {
            this.Note = note;
            this.Contents = contents;
        }
    }
}
