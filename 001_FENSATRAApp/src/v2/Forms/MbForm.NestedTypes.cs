/*
 * Nested helper types for the template form: plain records for a locally kept template list with a
 * hash, and wrappers stored on tree nodes that read and write cell content through the command
 * sender. Each node wrapper holds only ids and a sender, so every read or write of content is a
 * fresh command rather than a cached copy. The search helper matches a node by its title, or by
 * loading its cell content into a cell control and searching there.
 */
using AxCELL50Lib;
using ICSharpCode.SharpZipLib.Zip;
using log4net;
using Newtonsoft.Json;
using NY.Cell;
using NY.Common;
using NY.Common.Bus;
using NY.Common.Delegates;
using NY.Common.WinForm.Dialogs;
using WELMEREL.AppContract.Commands.CenterForms;
using WELMEREL.AppContract.Commands.MainForm;
using WELMEREL.AppContract.Commands.TemplateManager;
using WELMEREL.AppContract.Events.MainManager;
using WELMEREL.AppContract.Events.TemplateManager;
using WELMEREL.Contract.Commands.Mbs;
using WELMEREL.Contract.Commands.TemplateUserLies;
using WELMEREL.Contract.Commands.TemplateUserLies.Queries;
using WELMEREL.Contract.Entities.Mbs;
using WELMEREL.Contract.Entities.TemplateUserLies;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace FENSATRA.App.v2.Forms
{
    public partial class MbForm : Form,
      ICommandHandler<LoadTemplateCommand>,
      ICommandHandler<ShowSwitchFormCommand>,
      ICommandHandler<UpgradeCommand>,
      ICommandHandler<ShowTemplateManagerCommand>,
      ICommandHandler<ShowNodeByUriCommand>,
      ICommandHandler<DeleteCommand>,
      ICommandHandler<CheckNeedUpgradeCommand>,
      ICommandHandler<SearchCommand>,
      ICommandHandler<AppendUserLiCommand>,
      ICommandHandler<ShowTableInfoCommand>,
      ICommandHandler<GetSystemTemplateDbFilePathCommand>,
      ICommandHandler<GetDownladedMbCommand>,
      ICommandHandler<ImportMbCommand>,
      ICommandHandler<GetCurrentProvinceCommand>,
      IEventHandler<LoadTemplateCompletedEvent>,
      IEventHandler<ClearTemplateTreeViewEvent>,
      IEventHandler<DesignStatusChangeEvent>,
      IEventHandler<CloseRelationFormEvent>,
      IEventHandler<ShowRelationFormEvent>,
      IEventHandler<FENSATRA.App.Events.DownloadLiEvent>
    {
        /// <summary>
        /// One entry of a template list; the province and profession ids are nullable, so an entry
        /// may carry neither.
        /// </summary>
        private class MbRecordModel
        {
            public int? ProvinceId { get; set; }
            public int? ProfessionId { get; set; }
            public string Code { get; set; }
            public string Title { get; set; }
            public int Version { get; set; }
            public int SortNo { get; set; }
        }

        /// <summary>
        /// Pairs a template list with a hash string kept alongside it.
        /// </summary>
        private class LocalMbRecordData
        {
            public string DataHash { get; set; }
            public List<MbRecordModel> Data { get; set; }
        }

        /// <summary>
        /// 模板树节点的信息类
        /// </summary>
        private class TreeNodeData
        {
            /// <summary>
            /// Set once by the constructor; every content read and write below goes through this
            /// sender.
            /// </summary>
            private ICommandSender _commandSender;
            private string _dbFileName;
            private string _mbCode;
            private int _mbVersion;
            private Info _info;

            public byte[] GetCellContent()
            {
                // Each call sends a new command keyed by database file and info id and returns the
                // content the handler placed on the command, so repeated calls repeat the lookup.
                return _commandSender.SendAndGetResult<byte[], GetInfoCellCommand>(new GetInfoCellCommand { DbFileName = _dbFileName, InfoId = _info.Id },
                  (m) => m.ReturnCellContent);
            }

            public void SaveCellContent(byte[] cellContent)
            {
                _commandSender.Send(new UpdateInfoCellCommand { DbFileName = _dbFileName, InfoId = _info.Id, CellContent = cellContent });
            }

            /// <summary>
            /// Updates the in-memory Info first and then persists it; an unchanged id skips both
            /// steps. For example, "A" to "A" sends nothing, while "A" to "B" sets the field and
            /// sends one update.
            /// </summary>
            public void SaveFbfxId(string newFbfxId)
            {
                if (newFbfxId != Info.FbfxId)
                {
                    Info.FbfxId = newFbfxId;
                    _commandSender.Send(new UpdateInfoFbfxIdCommand { DbFileName = _dbFileName, InfoId = _info.Id, FbfxId = newFbfxId });
                }
            }

            public Info Info { get { return _info; } }

            public string MbCode { get { return _mbCode; } }
            public int MbVersion { get { return _mbVersion; } }

            /// <summary>
            /// Info is kept by reference, so SaveFbfxId also changes the instance the caller passed
            /// in.
            /// </summary>
            public TreeNodeData(ICommandSender commandSender, Info info, string dbFileName, string mbCode, int mbVersion)
            {
                _commandSender = commandSender;
                _info = info;
                _dbFileName = dbFileName;
                _mbCode = mbCode;
                _mbVersion = mbVersion;
            }
        }

        /// <summary>
        /// Same pattern as TreeNodeData, but content is addressed by the record id alone, with no
        /// database file name.
        /// </summary>
        private class LiTreeNodeData
        {
            private ICommandSender _commandSender;
            private LiV2 _li;

            public byte[] GetCellContent()
            {
                return _commandSender.SendAndGetResult<byte[], GetLiCellContentCommand>(new GetLiCellContentCommand { Id = _li.Id },
                   (m) => m.ReturnContent);
            }

            public void SaveCellContent(byte[] cellContent)
            {
                _commandSender.Send(new UpdateLiCellContentCommand { Id = _li.Id, CellContent = cellContent });
            }

            public LiV2 Li { get { return _li; } }

            public LiTreeNodeData(ICommandSender commandSender, LiV2 li)
            {
                _commandSender = commandSender;
                _li = li;
            }
        }

        private class SearchReplaceUtils
        {
            /// <summary>
            /// Title matching comes first and returns early; it is a case-sensitive substring test,
            /// so "wall" does not match "Brick Wall". Cell matching runs only if the title check
            /// did not match, and null content counts as no match.
            /// </summary>
            public static bool Match(TreeNode node, string keywords, bool matchOnTitle, bool matchOnCell, AxCell cell)
            {
                if (matchOnTitle)
                {
                    if (node.Text.Contains(keywords))
                    {
                        return true;
                    }
                }
                if (matchOnCell)
                {
                    // On this path the node's Tag must hold a TreeNodeData.
                    var nodeData = (TreeNodeData)node.Tag;
                    var info = nodeData.Info;
                    var content = nodeData.GetCellContent();
                    if (content != null)
                    {
                        // Loading replaces whatever the shared cell control was showing, so
                        // callers lose its previous content.
                        CellUtils.SetContent(cell, content);
                        // Blocks the calling thread for about 100 ms after loading, before the
                        // search runs.
                        Thread.CurrentThread.Join(100);
                        // Any positive result from Find is treated as a match.
                        return cell.Find(keywords, 1, 1, 1, 0) > 0;
                    }
                }
                return false;
            }
        }
    }
}
