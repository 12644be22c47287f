using System;
using System.Collections.Generic;
using System.Linq;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Entities.Projects;
using Xunit;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 复制管理：复制的结点供粘贴取用；剪切的源结点在粘贴后才删除，且只删一次
    /// </summary>
    public class CopyManagerTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();

        public void Dispose() => _app.Dispose();

        private static List<NodeModel> Nodes(params string[] names)
        {
            // Each node has exactly one child named after it plus "子". State relies on that single
            // child.
            return names.Select(m => new NodeModel { Name = m, NodeType = NodeType.Jian, CellContent = new byte[] { 1 }, Nodes = new List<NodeModel> { new NodeModel { Name = m + "子" } } }).ToList();
        }

        private (bool hadData, bool needCut, string names) State()
        {
            // ReturnNodes is null when nothing is copied, which gives an empty name list.
            return (_app.Send(new CheckHadCopyDataCommand()).ReturnStatus, _app.Send(new CheckNeedCutCommand()).ReturnStatus,
                string.Join(",", _app.Send(new GetCopyNodesCommand()).ReturnNodes?.Select(m => m.Name + ">" + m.Nodes.Single().Name) ?? new string[0]));
        }

        [Fact]
        public void CopiedNodesArePastedUntilCleared()
        {
            Assert.Equal((false, false, ""), State());
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表一", "表二") });
            Assert.Equal((true, false, "表一>表一子,表二>表二子"), State());

            // 复制时粘贴不删源结点，可以多次粘贴
            _app.Send(new DoCutIfNeedCommand());
            Assert.Equal((true, false, "表一>表一子,表二>表二子"), State());

            // Copying an empty list counts as having no copy data.
            _app.Send(new CopyNodeCommand { Nodes = new List<NodeModel>() });
            Assert.Equal((false, false, ""), State());
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表三") });
            _app.Send(new ClearCopyDataCommand());
            Assert.Equal((false, false, ""), State());
        }

        [Fact]
        public void CutSourceIsRemovedOnceAfterPaste()
        {
            var removed = 0;
            // The cut action is counted to prove it runs once.
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表一"), CutAction = () => removed++ });
            Assert.Equal((true, true, "表一>表一子"), State());

            _app.Send(new DoCutIfNeedCommand());
            // The second DoCutIfNeed does nothing. The pending cut is cleared after it runs, but
            // the nodes stay available for pasting.
            _app.Send(new DoCutIfNeedCommand());
            Assert.Equal(1, removed);
            Assert.Equal((true, false, "表一>表一子"), State());
        }

        // 工程树的剪切粘贴：剪切动作把源结点标为删除，粘贴写入副本后按 CheckNeedCut、ClearCopyData、DoCutIfNeed 执行它
        [Fact]
        public void CutNodeMovesInTheProjectFileAfterPaste()
        {
            var db = _app.Data.ProjectDb;
            string Tree() => string.Join(",", _app.Send(new QueryInfosCommand { DbPath = db }).ReturnList.Where(m => !m.Deleted).Select(m => m.ParentId + "/" + m.Name).OrderBy(m => m, StringComparer.Ordinal));
            _app.Send(new AddInfoCommand { DbPath = db, Id = "甲", Name = "甲", InfoType = InfoType.Folder, SortNo = 1 });
            _app.Send(new AddInfoCommand { DbPath = db, Id = "乙", Name = "乙", InfoType = InfoType.Folder, SortNo = 2 });
            _app.Send(new AddInfoCommand { DbPath = db, Id = "表", ParentId = "甲", Name = "表一", InfoType = InfoType.Table, SortNo = 1 });
            // The cut action marks source "表" as deleted in the project file.
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表一"), CutAction = () => _app.Send(new UpdateInfoDeleteStatusCommand { DbPath = db, Id = "表", DeleteStatus = true, DeleteDateTime = DateTime.Now }) });

            var copy = _app.Send(new GetCopyNodesCommand()).ReturnNodes.Single();
            _app.Send(new AddInfoCommand { DbPath = db, Id = "新", ParentId = "乙", Name = copy.Name, InfoType = InfoType.Table, SortNo = 1, CellContent = copy.CellContent });
            // Until the cut runs, both the source and the pasted copy are present.
            Assert.Equal("/乙,/甲,乙/表一,甲/表一", Tree());
            if (_app.Send(new CheckNeedCutCommand()).ReturnStatus)
            {
                // Clearing the copy data first does not drop the pending cut, so DoCutIfNeed still
                // runs it.
                _app.Send(new ClearCopyDataCommand());
                _app.Send(new DoCutIfNeedCommand());
            }

            Assert.Equal("/乙,/甲,乙/表一", Tree());
            Assert.Equal((false, false, ""), State());
        }

        [Fact]
        public void NewCopyCancelsAPendingCutButClearingKeepsIt()
        {
            var removed = new List<string>();
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表一"), CutAction = () => removed.Add("表一") });
            // A new copy without a CutAction replaces the pending cut, so the first action never
            // runs.
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表二") });
            _app.Send(new DoCutIfNeedCommand());
            Assert.Empty(removed);

            _app.Send(new CopyNodeCommand { Nodes = Nodes("表三"), CutAction = () => removed.Add("表三") });
            _app.Send(new ClearCopyDataCommand());
            // After clearing there is no copy data, but the cut is still pending.
            Assert.Equal((false, true, ""), State());
            _app.Send(new DoCutIfNeedCommand());
            Assert.Equal(new[] { "表三" }, removed);
        }
    }
}
