/*
 * Carries a project path plus a map from each note to its array of contents, so several note
 * settings go in one command.
 */
using System.Collections.Generic;
using NY.Common.Bus;

namespace FENSATRA.Contract.Commands.Project
{
    public class BatchAppendSettingCommand : Command
    {
        public string ProjectFilePath { get; set; }

        public Dictionary<string, string[]> NoteAndContents { get; set; }

        public BatchAppendSettingCommand(string projectPath, Dictionary<string, string[]> noteAndContents)
        {
            ProjectFilePath = projectPath;
            NoteAndContents = noteAndContents;
        }
    }
}
