using System;
using System.Collections.Generic;
using System.Linq;
using WELMEREL.AppContract.Commands.CopyManager;
using WELMEREL.AppContract.Commands.CopyManager.Models;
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
            return names.Select(m => new NodeModel { Name = m, NodeType = NodeType.Jian, CellContent = new byte[] { 1 }, Nodes = new List<NodeModel> { new NodeModel { Name = m + "子" } } }).ToList();
        }

        private (bool hadData, bool needCut, string names) State()
        {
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
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表一"), CutAction = () => removed++ });
            Assert.Equal((true, true, "表一>表一子"), State());

            _app.Send(new DoCutIfNeedCommand());
            _app.Send(new DoCutIfNeedCommand());
            Assert.Equal(1, removed);
            Assert.Equal((true, false, "表一>表一子"), State());
        }

        [Fact]
        public void NewCopyCancelsAPendingCutButClearingKeepsIt()
        {
            var removed = new List<string>();
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表一"), CutAction = () => removed.Add("表一") });
            _app.Send(new CopyNodeCommand { Nodes = Nodes("表二") });
            _app.Send(new DoCutIfNeedCommand());
            Assert.Empty(removed);

            _app.Send(new CopyNodeCommand { Nodes = Nodes("表三"), CutAction = () => removed.Add("表三") });
            _app.Send(new ClearCopyDataCommand());
            Assert.Equal((false, true, ""), State());
            _app.Send(new DoCutIfNeedCommand());
            Assert.Equal(new[] { "表三" }, removed);
        }
    }
}
