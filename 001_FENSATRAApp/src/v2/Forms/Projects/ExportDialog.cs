/*
 * Shows a checkable tree of project entries and exports the checked ones through one reused cell
 * control. The tree is built when the dialog is first shown, from a flat Info list the caller
 * supplies, with each entry linked to its parent by ParentId. The selection buttons and the
 * context menu both route to SelectChild, SelectLevel and SelectAll, and UpdateSelectButtonStatus
 * enables them from the current node. Each export handler gathers the checked non-Text nodes and
 * then runs a progress task. That task loads each entry into the cell, stamps project data on it,
 * and either writes PDF or Excel files into folders that mirror the tree or merges temporary PDFs
 * into one document. The two Include check boxes decide whether Inspect and Record sub-records are
 * exported too.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NY.Common;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using FENSATRA.App.v2.Utils;
using WELMEREL.Contract.Entities.Projects;
using WELMEREL.AppContract.Commands.AppSetting;
using NY.Common.Bus;
using NY.Common.Bus.Events;
using NY.Common.Utils;
using NY.Common.WinForm.Forms.Tasks;
using NY.Common.WinForm.UserControls;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Utils;
using Panel = System.Windows.Forms.Panel;
using Timer = System.Windows.Forms.Timer;
using System.IO;
using AxCELL50Lib;
using System;
using NY.Cell;
using NY.Common.WinForm.Forms;
using System.Runtime.InteropServices;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace FENSATRA.App.v2.Forms.Projects
{
	public class ExportDialog : DialogBase
	{
		private ICommandSender _commandSender;

		private IEventPublisher _eventPublisher;

		private ILogFactory _logFactory;

		/// <summary>
		/// Returns the whole flat list of entries, roots and descendants together; BindProjectTree
		/// calls it once and rebuilds the hierarchy from ParentId.
		/// </summary>
		private XFunc<List<Info>> _getInfosFunc;

		/// <summary>
		/// Given an entry Id, yields the content that SetContent loads into the cell for that
		/// entry's main table.
		/// </summary>
		private XFunc<byte[], string> _getInfoCellContentFunc;

		/// <summary>
		/// Writes the entry's type, name, sort number, FbfxId and parent Id onto a cell after its
		/// content is loaded, so the exported file carries project data.
		/// </summary>
		private ProjectForm.CellFillProjectInfo _cellFillProjectInfo;

		/// <summary>
		/// Given an entry Id, returns its sub-records; the result may be null, so callers use
		/// null-conditional access on it.
		/// </summary>
		private XFunc<List<SubInfo>, string> _getSubInfos;

		/// <summary>
		/// Given a sub-record Id, yields the content that SetContent loads for that sub-record.
		/// </summary>
		private XFunc<byte[], string> _getSubInfoCellContentFunc;

		private Panel panel1;

		private Button ExportExcelsButton;

		private Button ExportPdfButton;

		private Button ExportPdfsButton;

		private Panel panel3;

		private Panel panel2;

		private MyTreeView ProjectTreeListView;

		private Button UnSelectAllButton;

		private Button SelectAllButton;

		private Button UnSelectLevelButton;

		private Button SelectLevelButton;

		private Button UnSelectChildButton;

		private Button SelectChildButton;

		private ContextMenuStrip Menu;

		private ToolStripMenuItem MenuItemSelectChild;

		private ToolStripMenuItem MenuItemUnSelectChild;

		private ToolStripSeparator MenuItemSeparator;

		private ToolStripMenuItem MenuItemSelectLevel;

		private ToolStripMenuItem MenuItemUnSelectLevel;

		private ToolStripSeparator MenuItemSeparator2;

		private ToolStripMenuItem MenuItemSelectAll;

		private ToolStripMenuItem MenuItemUnSelectAll;

		private ImageList TreeViewNodeImageList;

		private CheckBox IncludeYuanCheckBox;

		private CheckBox IncludeBaoYanCheckBox;

		private IContainer components = null;

		private HelpProvider helpProvider1;

        /// <summary>
        /// Only stores the callbacks; no data is fetched until the dialog is shown.
        /// </summary>
        public ExportDialog(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory, XFunc<List<Info>> getInfosFunc, XFunc<byte[], string> getInfoCellContentFunc, ProjectForm.CellFillProjectInfo cellFillProjectInfo, XFunc<List<SubInfo>, string> getSubInfos, XFunc<byte[], string> getSubInfoCellContentFunc)
		{
			this._commandSender = commandSender;
			this._eventPublisher = eventPublisher;
			this._logFactory = logFactory;
			this._getInfosFunc = getInfosFunc;
			this._getInfoCellContentFunc = getInfoCellContentFunc;
			this._cellFillProjectInfo = cellFillProjectInfo;
			this._getSubInfos = getSubInfos;
			this._getSubInfoCellContentFunc = getSubInfoCellContentFunc;
			// Must run before helpProvider1 is used below, because the designer code is what
			// creates it.
			this.InitializeComponent();
			this.helpProvider1.SetShowHelp(this, true);
			base.HelpButton = true;
			// This size replaces the 784 by 461 client size set in InitializeComponent.
			base.Width = 800;
			base.Height = 500;
		}

		/// <summary>
		/// Expects node.Tag to hold an Info, which both tree builders set before calling this.
		/// </summary>
		private void SetNodeImage(TreeNode node)
		{
			Info info = (Info)node.Tag;
			// An entry with a null or empty ParentId is a root and always gets the "home" image,
			// whatever its InfoType.
			if (string.IsNullOrEmpty(info.ParentId))
			{
				node.ImageKey = "home";
				node.SelectedImageKey = "home";
				return;
			}
			// The key is the InfoType enum name, so an image with that exact key must exist in
			// TreeViewNodeImageList for the node to show its icon.
			string nodeImageCode = this.GetNodeImageCode(info);
			node.ImageKey = nodeImageCode;
			node.SelectedImageKey = nodeImageCode;
		}

		private string GetNodeImageCode(Info info)
		{
			return info.InfoType.ToString();
		}

		/// <summary>
		/// Builds only the top level here and then recurses through BindProjectTree2; roots are
		/// ordered by SortNo and every node is expanded as it is added.
		/// </summary>
		private void BindProjectTree()
		{
			// Fetched once and passed down the recursion so each level filters the same list
			// instead of calling the callback again.
			List<Info> allInfos = this._getInfosFunc.Invoke();
			List<Info> list = (from m in allInfos.FindAll((Info m) => string.IsNullOrEmpty(m.ParentId))
			select m).OrderBy((Info m) => m.SortNo).ToList<Info>();
			foreach (Info item in list)
			{
				TreeNode treeNode = new TreeNode(item.Name)
				{
					Tag = item
				};
				this.SetNodeImage(treeNode);
				this.ProjectTreeListView.Nodes.Add(treeNode);
				this.BindProjectTree2(treeNode, allInfos);
				treeNode.Expand();
			}
		}

		/// <summary>
		/// Adds every Info whose ParentId equals this node's Id, in SortNo order, then recurses
		/// into each child; an entry whose ParentId matches no Id never appears in the tree.
		/// </summary>
		private void BindProjectTree2(TreeNode treeItem, List<Info> allInfos)
		{
			Info projectInfo = (Info)treeItem.Tag;
			List<Info> list = (from m in allInfos.FindAll((Info m) => m.ParentId == projectInfo.Id)
			select m).OrderBy((Info m) => m.SortNo).ToList<Info>();
			foreach (Info item in list)
			{
				TreeNode treeNode = new TreeNode(item.Name)
				{
					Tag = item
				};
				this.SetNodeImage(treeNode);
				treeItem.Nodes.Add(treeNode);
				this.BindProjectTree2(treeNode, allInfos);
				treeNode.Expand();
			}
		}

		/// <summary>
		/// Starts by disabling the level and child actions and then re-enables them step by step:
		/// select all and unselect all are always enabled, the level actions need a current node,
		/// and the child actions also need that node to have children.
		/// </summary>
		private void UpdateSelectButtonStatus()
		{
			this.MenuItemSelectLevel.Enabled = false;
			this.MenuItemSelectChild.Enabled = false;
			this.MenuItemSelectAll.Enabled = true;
			this.MenuItemUnSelectLevel.Enabled = false;
			this.MenuItemUnSelectChild.Enabled = false;
			this.MenuItemUnSelectAll.Enabled = true;
			this.SelectLevelButton.Enabled = false;
			this.SelectChildButton.Enabled = false;
			this.SelectAllButton.Enabled = true;
			this.UnSelectLevelButton.Enabled = false;
			this.UnSelectChildButton.Enabled = false;
			this.UnSelectAllButton.Enabled = true;
			TreeNode currentNode = this.ProjectTreeListView.CurrentNode;
			if (currentNode != null)
			{
				this.MenuItemSelectLevel.Enabled = true;
				this.MenuItemUnSelectLevel.Enabled = true;
				this.SelectLevelButton.Enabled = true;
				this.UnSelectLevelButton.Enabled = true;
				if (currentNode.Nodes.Count > 0)
				{
					this.MenuItemSelectChild.Enabled = true;
					this.MenuItemUnSelectChild.Enabled = true;
					this.SelectChildButton.Enabled = true;
					this.UnSelectChildButton.Enabled = true;
					// This return is the last statement of the method, so it changes nothing;
					// every path ends with the same states.
					return;
				}
			}
		}

		/// <summary>
		/// Sets the check state of the nodes that EachChildsDo reaches from the current node
		/// through its Nodes collections; with no current node it does nothing.
		/// </summary>
		private void SelectChild(bool check)
		{
			TreeNode currentNode = this.ProjectTreeListView.CurrentNode;
			if (currentNode != null)
			{
				currentNode.EachChildsDo((TreeNode m) =>  m.Nodes, delegate(TreeNode m)
				{
					m.Checked = check;
				});
			}
		}

		/// <summary>
		/// Sets every sibling of the current node, the current node included, by walking its
		/// parent's Nodes; a root has no Parent, so for roots this does nothing even though the
		/// level buttons stay enabled.
		/// </summary>
		private void SelectLevel(bool check)
		{
			TreeNode currentNode = this.ProjectTreeListView.CurrentNode;
			if (currentNode != null && currentNode.Parent != null)
			{
				currentNode.Parent.Nodes.Cast<TreeNode>().EachDo(delegate(TreeNode m)
				{
					m.Checked = check;
				});
			}
		}

		/// <summary>
		/// Visits each root, applies the state to the nodes reached from it, and then sets the root
		/// itself explicitly.
		/// </summary>
		private void SelectAll(bool check)
		{
			foreach (TreeNode item in ProjectTreeListView.Nodes)
			{
				TreeNode node = item;
				node.EachChildsDo((TreeNode m) =>  m.Nodes, delegate(TreeNode m)
				{
					m.Checked = check;
				});
				item.Checked = check;
			}
		}

		/// <summary>
		/// Collects checked nodes whose InfoType is not Text, scanning each root and the nodes
		/// GetChilds returns for it; the list keeps tree order, which sets the order of files and
		/// merged pages.
		/// </summary>
		private IList<TreeNode> GetSelectedTableNodes()
		{
			List<TreeNode> list = new List<TreeNode>();
			foreach (TreeNode node in ProjectTreeListView.Nodes)
			{
				// A root is checked on its own here, because the GetChilds result below may not
				// include the node it started from.
				if (node.Checked && ((Info)node.Tag).InfoType != InfoType.Text)
				{
					list.Add(node);
				}
				List<TreeNode> childs = node.GetChilds((TreeNode m) => (from TreeNode m2 in m.Nodes
				select m2).ToList());
				List<TreeNode> list2 = childs.FindAll((TreeNode m) => m.Checked && ((Info)m.Tag).InfoType != InfoType.Text);
				if (list2.HasLength())
				{
					list.AddRange(list2);
				}
			}
			return list;
		}

		/// <summary>
		/// Copies every page of each source PDF, in list order, into one new document at saveFile.
		/// </summary>
		private void OutputToOnePDF(string saveFile, List<string> pdfFileNames)
		{
			Document document = new Document();
			PdfWriter w = PdfWriter.GetInstance(document, new FileStream(saveFile, FileMode.Create));
			document.Open();
			foreach (string item in pdfFileNames)
			{
				PdfReader pdfReader = new PdfReader(item);
				int numberOfPages = pdfReader.NumberOfPages;
				for (int i = 1; i <= numberOfPages; i++)
				{
					// PdfReader pages are numbered from 1, and the page size is set before NewPage
					// so that each copied page keeps its own size, for example a landscape page
					// stays landscape between portrait ones.
					iTextSharp.text.Rectangle pageSize = pdfReader.GetPageSize(i);
					document.SetPageSize(pageSize);
					document.NewPage();
					PdfImportedPage importedPage = w.GetImportedPage(pdfReader, i);
					// Places the imported page at the origin with no scaling, so its content fills
					// a page of the size just set.
					w.DirectContent.AddTemplate(importedPage, 0.0f, 0.0f);
				}
			}
			// Closing the document finishes the merged file; the readers and the output stream are
			// not closed in this method.
			document.Close();
		}

		/// <summary>
		/// Writes name.pdf, or when that exists the first free name-1.pdf through name-99.pdf; if
		/// all 100 names exist, nothing is written and no error is raised.
		/// </summary>
		private void SavePdf(string folderPath, string name, AxCell cell, bool hasColor)
		{
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			// The name was already stripped of path characters by the caller, so it cannot escape
			// folderPath.
			string text = Path.Combine(folderPath, $"{name}.pdf");
			if (File.Exists(text))
			{
				for (int i = 1; i < 100; i++)
				{
					string text2 = Path.Combine(folderPath, $"{name}-{i}.pdf");
					if (!File.Exists(text2))
					{
						cell.ExportPdf(text2, hasColor);
						break;
					}
				}
			}
			else
			{
				cell.ExportPdf(text, hasColor);
			}
		}

		/// <summary>
		/// Same naming rule as SavePdf, but with the .xls extension and without a colour option.
		/// </summary>
		private void SaveExcel(string folderPath, string name, AxCell cell)
		{
			if (!Directory.Exists(folderPath))
			{
				Directory.CreateDirectory(folderPath);
			}
			string text = Path.Combine(folderPath, $"{name}.xls");
			if (File.Exists(text))
			{
				for (int i = 1; i < 100; i++)
				{
					string text2 = Path.Combine(folderPath, $"{name}-{i}.xls");
					if (!File.Exists(text2))
					{
						cell.ExportExcel(text2);
						break;
					}
				}
			}
			else
			{
				cell.ExportExcel(text);
			}
		}

		/// <summary>
		/// Turns the node's ancestors into a relative folder path, root first; a root node has no
		/// ancestors and gets null, which callers turn into the export root itself.
		/// </summary>
		private string GetNodeFolderPath(TreeNode node)
		{
			List<TreeNode> list = node.GetParents((TreeNode m) => m.Parent);
			if (!list.HasLength())
			{
				return null;
			}
			// GetParents lists ancestors from nearest to farthest, so the list is reversed to put
			// the root first.
			list.Reverse();
			string[] array = (from m in list
			select ClearSpecialChars(((Info)m.Tag).Name ?? string.Empty).Trim()).ToArray();
			return string.Join("\\", array);
		}

		/// <summary>
		/// Removes the characters that Windows forbids in file names, for example "A/B:C" becomes
		/// "ABC"; null or empty input is returned unchanged.
		/// </summary>
		private string ClearSpecialChars(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return input;
			}
			char[] array = ":*?\"<>|/\\".ToCharArray();
			foreach (char c in array)
			{
				input = input.Replace(c.ToString(), string.Empty);
			}
			return input;
		}

		/// <summary>
		/// The tree is filled on Shown, so the dialog appears before the entries are loaded.
		/// </summary>
		private void Export2Dialog_Shown(object sender, EventArgs e)
		{
			BindProjectTree();
		}

		private void MenuItemSelectChild_Click(object sender, EventArgs e)
		{
			SelectChild(check: true);
		}

		private void MenuItemSelectLevel_Click(object sender, EventArgs e)
		{
			SelectLevel(check: true);
		}

		private void MenuItemSelectAll_Click(object sender, EventArgs e)
		{
			SelectAll(check: true);
		}

		private void MenuItemUnSelectChild_Click(object sender, EventArgs e)
		{
			SelectChild(check: false);
		}

		private void MenuItemUnSelectLevel_Click(object sender, EventArgs e)
		{
			SelectLevel(check: false);
		}

		private void MenuItemUnSelectAll_Click(object sender, EventArgs e)
		{
			SelectAll(check: false);
		}

		/// <summary>
		/// Raised by MyTreeView when its current node changes, so the selection buttons and menu
		/// items follow the highlighted node.
		/// </summary>
		private void ProjectTreeListView_TreeNodeChanged(TreeNode node, EventArgs args)
		{
			UpdateSelectButtonStatus();
		}

		private void SelectAllChildButton_Click(object sender, EventArgs e)
		{
			SelectChild(check: true);
		}

		private void UnSelectChildButton_Click(object sender, EventArgs e)
		{
			SelectChild(check: false);
		}

		private void SelectLevelButton_Click(object sender, EventArgs e)
		{
			SelectLevel(check: true);
		}

		private void UnSelectLevelButton_Click(object sender, EventArgs e)
		{
			SelectLevel(check: false);
		}

		private void SelectAllButton_Click(object sender, EventArgs e)
		{
			SelectAll(check: true);
		}

		private void UnSelectAllButton_Click(object sender, EventArgs e)
		{
			SelectAll(check: false);
		}

		/// <summary>
		/// Exports each checked entry as separate PDFs into a folder tree under the chosen root,
		/// one file for the main table and one for each included sub-record.
		/// </summary>
		private void ExportPdfsButton_Click(object sender, EventArgs e)
		{
			IList<TreeNode> nodes = GetSelectedTableNodes();
			if (!nodes.HasLength())
			{
				// Aborts with a business exception before any folder dialog opens when nothing
				// exportable is checked.
				throw new BizException("请选择表格");
			}
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string rootFolder = folderBrowserDialog.SelectedPath;
            ProgressTaskForm.Start("PDF组卷", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form)
            {
                // Sent before the loop starts, so the progress form is updated before the first
                // item.
                progressReport.Invoke(-1, null);
                int i = 0;
                int count = nodes.Count;
                // The app setting is read once per export; a single-colour setting makes hasColor
                // false for every file written.
                var appSetting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), (GetAppSettingCommand m) => m.ReturnSetting);
                bool hasColor = !appSetting.SigleColorPrint;
                // One cell is reused for all entries and disposed when the task ends, including on
                // cancel; each SetContent replaces the previous entry's content.
                using (AxCell cell = CellUtils.CreateCell(null))
                {
                    foreach (TreeNode item in nodes)
                    {
                        // The counter rises before the cancel check, so the label shows the item
                        // about to be processed, for example "3/4" while the third of four is
                        // handled.
                        i++;
                        progressReport.Invoke(NY.Common.Utils.NumberUtils.GetPercentage(i, count), $"{i}/{count}");
                        if (checkCancel.Invoke())
                        {
                            break;
                        }
                        Info info = (Info)item.Tag;
                        // Path.Combine with an empty relative path yields rootFolder, so root
                        // entries are written directly into the chosen folder.
                        string folderPath = Path.Combine(rootFolder, GetNodeFolderPath(item) ?? string.Empty);
                        cell.SetContent(_getInfoCellContentFunc.Invoke(info.Id));
                        cell.LoadDefaultImage();
                        // Runs after SetContent and LoadDefaultImage; loading content first would
                        // overwrite the stamped project data.
                        _cellFillProjectInfo.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                        SavePdf(folderPath, ClearSpecialChars(info.Name), cell, hasColor);
                        // _getSubInfos is called only when at least one Include box is checked;
                        // Inspect records need the BaoYan box and Record records need the Yuan
                        // box, and a null result skips to the next entry.
                        List<SubInfo> list = (IncludeBaoYanCheckBox.Checked || IncludeYuanCheckBox.Checked) ? _getSubInfos.Invoke(info.Id)?.FindAll((SubInfo subInfo) => (subInfo.SubInfoType == SubInfoType.Inspect && IncludeBaoYanCheckBox.Checked) || (subInfo.SubInfoType == SubInfoType.Record && IncludeYuanCheckBox.Checked)) : null;
                        if (list == null)
                        {
                            continue;
                        }
                        foreach (SubInfo item2 in list)
                        {
                            cell.SetContent(_getSubInfoCellContentFunc.Invoke(item2.Id));
                            cell.LoadDefaultImage();
                            _cellFillProjectInfo.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                            // Sub-record files are named EntryName_SubName and stored next to the
                            // main file, so they share its folder and collision numbering.
                            SavePdf(folderPath, ClearSpecialChars($"{info.Name}_{item2.Name}"), cell, hasColor);
                        }
                    }
                }
            }, delegate (Form form)
            {
                MessageBox.Show(form, "导出完成");
                // Opens the chosen root folder in the shell once the task reports completion.
                Process.Start(rootFolder);
            }, null, null, _logFactory.Create<ExportDialog>(), 500);
        }

		/// <summary>
		/// Works like the PDF batch export but writes .xls files and reads no colour setting.
		/// </summary>
		private void ExportExcelsButton_Click(object sender, EventArgs e)
		{
			IList<TreeNode> nodes = GetSelectedTableNodes();
			if (!nodes.HasLength())
			{
				throw new BizException("请选择表格");
			}
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string rootFolder = folderBrowserDialog.SelectedPath;
            ProgressTaskForm.Start("Excel组卷", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form)
            {
                progressReport.Invoke(-1, null);
                int i = 0;
                int count = nodes.Count;
                using (AxCell cell = CellUtils.CreateCell(null))
                {
                    foreach (TreeNode item in nodes)
                    {
                        i++;
                        progressReport.Invoke(NY.Common.Utils.NumberUtils.GetPercentage(i, count), $"{i}/{count}");
                        if (checkCancel.Invoke())
                        {
                            break;
                        }
                        Info info = (Info)item.Tag;
                        string folderPath = Path.Combine(rootFolder, GetNodeFolderPath(item) ?? string.Empty);
                        cell.SetContent(_getInfoCellContentFunc.Invoke(info.Id));
                        cell.LoadDefaultImage();
                        _cellFillProjectInfo.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                        SaveExcel(folderPath, ClearSpecialChars(info.Name), cell);
                        // Same sub-record filter as in the PDF batch export: each Include box adds
                        // its own record type.
                        List<SubInfo> list = (IncludeBaoYanCheckBox.Checked || IncludeYuanCheckBox.Checked) ? _getSubInfos.Invoke(info.Id)?.FindAll((SubInfo subInfo) => (subInfo.SubInfoType == SubInfoType.Inspect && IncludeBaoYanCheckBox.Checked) || (subInfo.SubInfoType == SubInfoType.Record && IncludeYuanCheckBox.Checked)) : null;
                        if (list == null)
                        {
                            continue;
                        }
                        foreach (SubInfo item2 in list)
                        {
                            cell.SetContent(_getSubInfoCellContentFunc.Invoke(item2.Id));
                            cell.LoadDefaultImage();
                            _cellFillProjectInfo.Invoke(cell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                            SaveExcel(folderPath, ClearSpecialChars($"{info.Name}_{item2.Name}"), cell);
                        }
                    }
                }
            }, delegate (Form form)
            {
                MessageBox.Show(form, "导出完成");
                Process.Start(rootFolder);
            }, null, null, _logFactory.Create<ExportDialog>(), 500);
        }

		/// <summary>
		/// Builds one merged PDF: each selected entry is exported to a temporary PDF in a
		/// GUID-named folder, and the temporary files are then joined in order.
		/// </summary>
		private void ExportPdfButton_Click(object sender, EventArgs e)
		{
			IList<TreeNode> nodes = GetSelectedTableNodes();
			if (!nodes.HasLength())
			{
				throw new BizException("请选择表格");
			}
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = "pdf文件(*.pdf)|*.pdf";
			if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			string saveFileName = saveFileDialog.FileName;
			// A fresh GUID folder under the temp path keeps this run's files apart from any
			// earlier run.
			string tempSaveFolder = Path.Combine(NY.Common.Utils.ComputerUtils.GetTemplatePath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(tempSaveFolder);
            ProgressTaskForm.Start("导出单份PDF", true, delegate (XAction<int, string> progressReport, XFunc<bool> checkCancel, Form form)
            {
                int i = 0;
                int count = nodes.Count;
                var appSetting = _commandSender.SendAndGetResult<GetAppSettingCommand.Setting, GetAppSettingCommand>(new GetAppSettingCommand(), (GetAppSettingCommand m) => m.ReturnSetting);
                bool hasColor = !appSetting.SigleColorPrint;
                using (AxCell axCell = CellUtils.CreateCell(null))
                {
                    List<string> list = new List<string>();
                    foreach (TreeNode item in nodes)
                    {
                        i++;
                        progressReport.Invoke(NY.Common.Utils.NumberUtils.GetPercentage(i, count), $"{i}/{count}");
                        if (checkCancel.Invoke())
                        {
                            // Cancelling returns before OutputToOnePDF, so no merged file is
                            // written and the temporary PDFs stay in the temp folder.
                            return;
                        }
                        Info info = (Info)item.Tag;
                        // Fetched for every entry here, unlike the batch exports, because both
                        // Include checks below read from the same list.
                        List<SubInfo> list2 = _getSubInfos.Invoke(info.Id);
                        if (IncludeBaoYanCheckBox.Checked)
                        {
                            // Only the first Inspect record is used, and it is placed before the
                            // entry's main table.
                            SubInfo subInfo = list2?.Find((SubInfo m) => m.SubInfoType == SubInfoType.Inspect);
                            if (subInfo != null)
                            {
                                axCell.SetContent(_getSubInfoCellContentFunc.Invoke(subInfo.Id));
                                axCell.LoadDefaultImage();
                                _cellFillProjectInfo.Invoke(axCell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                                string text = Path.Combine(tempSaveFolder, $"{Guid.NewGuid()}.pdf");
                                axCell.ExportPdf(text, hasColor);
                                list.Add(text);
                            }
                        }
                        axCell.SetContent(_getInfoCellContentFunc.Invoke(info.Id));
                        axCell.LoadDefaultImage();
                        _cellFillProjectInfo.Invoke(axCell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                        // Each temporary file gets a GUID name, so entries with equal names cannot
                        // collide.
                        string text2 = Path.Combine(tempSaveFolder, $"{Guid.NewGuid()}.pdf");
                        axCell.ExportPdf(text2, hasColor);
                        list.Add(text2);
                        if (IncludeYuanCheckBox.Checked)
                        {
                            // Only the first Record record is used, and it is placed after the
                            // main table, giving the order Inspect, main, Record for each entry.
                            SubInfo subInfo2 = list2?.Find((SubInfo m) => m.SubInfoType == SubInfoType.Record);
                            if (subInfo2 != null)
                            {
                                axCell.SetContent(_getSubInfoCellContentFunc.Invoke(subInfo2.Id));
                                axCell.LoadDefaultImage();
                                _cellFillProjectInfo.Invoke(axCell, info.InfoType, info.Name, info.SortNo, info.FbfxId, info.ParentId);
                                string text3 = Path.Combine(tempSaveFolder, $"{Guid.NewGuid()}.pdf");
                                axCell.ExportPdf(text3, hasColor);
                                list.Add(text3);
                            }
                        }
                    }
                    // Merged in the order the list was filled, which follows GetSelectedTableNodes
                    // and then the per-entry order above.
                    OutputToOnePDF(saveFileName, list);
                }
            }, delegate (Form form)
            {
                MessageBox.Show(this, "导出完成");
                // Opens the folder that holds the merged file and selects the file in it.
                NY.Common.Utils.ComputerUtils.OpenFolderAndSelectFile(saveFileName);
            }, null, null, _logFactory.Create<ExportDialog>(), 500);
        }

		/// <summary>
		/// Sends a command to show this dialog's help page, and sets Cancel so the default
		/// context-help mode does not start.
		/// </summary>
		protected override void OnHelpButtonClicked(CancelEventArgs e)
		{
			_commandSender.Send<WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand>(new WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand(this, WELMEREL.AppContract.Commands.Common.ShowHelpPageCommand.PageType.ExportDialog));
			e.Cancel = true;
		}

		protected override bool HandleEnterKey => false;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, the context menu and the image list; both Include boxes start
		/// checked, and the image keys here must match the InfoType names from GetNodeImageCode,
		/// plus "home" for roots.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FENSATRA.App.v2.Forms.Projects.ExportDialog));
			this.panel1 = new System.Windows.Forms.Panel();
			this.IncludeYuanCheckBox = new System.Windows.Forms.CheckBox();
			this.IncludeBaoYanCheckBox = new System.Windows.Forms.CheckBox();
			this.ExportExcelsButton = new System.Windows.Forms.Button();
			this.ExportPdfButton = new System.Windows.Forms.Button();
			this.ExportPdfsButton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.UnSelectAllButton = new System.Windows.Forms.Button();
			this.SelectAllButton = new System.Windows.Forms.Button();
			this.UnSelectLevelButton = new System.Windows.Forms.Button();
			this.SelectLevelButton = new System.Windows.Forms.Button();
			this.UnSelectChildButton = new System.Windows.Forms.Button();
			this.SelectChildButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ProjectTreeListView = new NY.Common.WinForm.UserControls.MyTreeView();
			this.Menu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuItemSelectChild = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemUnSelectChild = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.MenuItemSelectLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemUnSelectLevel = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.MenuItemSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemUnSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.TreeViewNodeImageList = new System.Windows.Forms.ImageList(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.Menu.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.IncludeYuanCheckBox);
			this.panel1.Controls.Add(this.IncludeBaoYanCheckBox);
			this.panel1.Controls.Add(this.ExportExcelsButton);
			this.panel1.Controls.Add(this.ExportPdfButton);
			this.panel1.Controls.Add(this.ExportPdfsButton);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(784, 35);
			this.panel1.TabIndex = 52;
			// 
			// IncludeYuanCheckBox
			// 
			this.IncludeYuanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.IncludeYuanCheckBox.AutoSize = true;
			this.IncludeYuanCheckBox.Checked = true;
			this.IncludeYuanCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.IncludeYuanCheckBox.Location = new System.Drawing.Point(504, 11);
			this.IncludeYuanCheckBox.Name = "IncludeYuanCheckBox";
			this.IncludeYuanCheckBox.Size = new System.Drawing.Size(96, 16);
			this.IncludeYuanCheckBox.TabIndex = 25;
			this.IncludeYuanCheckBox.Text = "包含原始记录";
			this.IncludeYuanCheckBox.UseVisualStyleBackColor = true;
			// 
			// IncludeBaoYanCheckBox
			// 
			this.IncludeBaoYanCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.IncludeBaoYanCheckBox.AutoSize = true;
			this.IncludeBaoYanCheckBox.Checked = true;
			this.IncludeBaoYanCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.IncludeBaoYanCheckBox.Location = new System.Drawing.Point(414, 12);
			this.IncludeBaoYanCheckBox.Name = "IncludeBaoYanCheckBox";
			this.IncludeBaoYanCheckBox.Size = new System.Drawing.Size(84, 16);
			this.IncludeBaoYanCheckBox.TabIndex = 24;
			this.IncludeBaoYanCheckBox.Text = "包含报验单";
			this.IncludeBaoYanCheckBox.UseVisualStyleBackColor = true;
			// 
			// ExportExcelsButton
			// 
			this.ExportExcelsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ExportExcelsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
			this.ExportExcelsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ExportExcelsButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ExportExcelsButton.ForeColor = System.Drawing.Color.White;
			this.ExportExcelsButton.Location = new System.Drawing.Point(12, 4);
			this.ExportExcelsButton.Name = "ExportExcelsButton";
			this.ExportExcelsButton.Size = new System.Drawing.Size(80, 28);
			this.ExportExcelsButton.TabIndex = 22;
			this.ExportExcelsButton.Text = "EXCEL组卷";
			this.ExportExcelsButton.UseVisualStyleBackColor = false;
			this.ExportExcelsButton.Visible = false;
			this.ExportExcelsButton.Click += new System.EventHandler(this.ExportExcelsButton_Click);
			// 
			// ExportPdfButton
			// 
			this.ExportPdfButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ExportPdfButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
			this.ExportPdfButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ExportPdfButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ExportPdfButton.ForeColor = System.Drawing.Color.White;
			this.ExportPdfButton.Location = new System.Drawing.Point(690, 3);
			this.ExportPdfButton.Name = "ExportPdfButton";
			this.ExportPdfButton.Size = new System.Drawing.Size(90, 28);
			this.ExportPdfButton.TabIndex = 23;
			this.ExportPdfButton.Text = "导出单份PDF";
			this.ExportPdfButton.UseVisualStyleBackColor = false;
			this.ExportPdfButton.Click += new System.EventHandler(this.ExportPdfButton_Click);
			// 
			// ExportPdfsButton
			// 
			this.ExportPdfsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ExportPdfsButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(37)))), ((int)(((byte)(146)))), ((int)(((byte)(224)))));
			this.ExportPdfsButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ExportPdfsButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.ExportPdfsButton.ForeColor = System.Drawing.Color.White;
			this.ExportPdfsButton.Location = new System.Drawing.Point(604, 3);
			this.ExportPdfsButton.Name = "ExportPdfsButton";
			this.ExportPdfsButton.Size = new System.Drawing.Size(80, 28);
			this.ExportPdfsButton.TabIndex = 21;
			this.ExportPdfsButton.Text = "PDF组卷";
			this.ExportPdfsButton.UseVisualStyleBackColor = false;
			this.ExportPdfsButton.Click += new System.EventHandler(this.ExportPdfsButton_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.UnSelectAllButton);
			this.panel3.Controls.Add(this.SelectAllButton);
			this.panel3.Controls.Add(this.UnSelectLevelButton);
			this.panel3.Controls.Add(this.SelectLevelButton);
			this.panel3.Controls.Add(this.UnSelectChildButton);
			this.panel3.Controls.Add(this.SelectChildButton);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 431);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(784, 30);
			this.panel3.TabIndex = 54;
			// 
			// UnSelectAllButton
			// 
			this.UnSelectAllButton.AutoSize = true;
			this.UnSelectAllButton.Location = new System.Drawing.Point(428, 3);
			this.UnSelectAllButton.Name = "UnSelectAllButton";
			this.UnSelectAllButton.Size = new System.Drawing.Size(75, 23);
			this.UnSelectAllButton.TabIndex = 62;
			this.UnSelectAllButton.Text = "取消选择";
			this.UnSelectAllButton.UseVisualStyleBackColor = true;
			this.UnSelectAllButton.Click += new System.EventHandler(this.UnSelectAllButton_Click);
			// 
			// SelectAllButton
			// 
			this.SelectAllButton.Location = new System.Drawing.Point(350, 3);
			this.SelectAllButton.Name = "SelectAllButton";
			this.SelectAllButton.Size = new System.Drawing.Size(75, 23);
			this.SelectAllButton.TabIndex = 61;
			this.SelectAllButton.Text = "全选";
			this.SelectAllButton.UseVisualStyleBackColor = true;
			this.SelectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
			// 
			// UnSelectLevelButton
			// 
			this.UnSelectLevelButton.AutoSize = true;
			this.UnSelectLevelButton.Location = new System.Drawing.Point(255, 3);
			this.UnSelectLevelButton.Name = "UnSelectLevelButton";
			this.UnSelectLevelButton.Size = new System.Drawing.Size(87, 23);
			this.UnSelectLevelButton.TabIndex = 60;
			this.UnSelectLevelButton.Text = "取消同级选择";
			this.UnSelectLevelButton.UseVisualStyleBackColor = true;
			this.UnSelectLevelButton.Click += new System.EventHandler(this.UnSelectLevelButton_Click);
			// 
			// SelectLevelButton
			// 
			this.SelectLevelButton.Location = new System.Drawing.Point(177, 3);
			this.SelectLevelButton.Name = "SelectLevelButton";
			this.SelectLevelButton.Size = new System.Drawing.Size(75, 23);
			this.SelectLevelButton.TabIndex = 59;
			this.SelectLevelButton.Text = "同级全选";
			this.SelectLevelButton.UseVisualStyleBackColor = true;
			this.SelectLevelButton.Click += new System.EventHandler(this.SelectLevelButton_Click);
			// 
			// UnSelectChildButton
			// 
			this.UnSelectChildButton.AutoSize = true;
			this.UnSelectChildButton.Location = new System.Drawing.Point(83, 3);
			this.UnSelectChildButton.Name = "UnSelectChildButton";
			this.UnSelectChildButton.Size = new System.Drawing.Size(87, 23);
			this.UnSelectChildButton.TabIndex = 58;
			this.UnSelectChildButton.Text = "取消下级选择";
			this.UnSelectChildButton.UseVisualStyleBackColor = true;
			this.UnSelectChildButton.Click += new System.EventHandler(this.UnSelectChildButton_Click);
			// 
			// SelectChildButton
			// 
			this.SelectChildButton.Location = new System.Drawing.Point(5, 3);
			this.SelectChildButton.Name = "SelectChildButton";
			this.SelectChildButton.Size = new System.Drawing.Size(75, 23);
			this.SelectChildButton.TabIndex = 57;
			this.SelectChildButton.Text = "下级全选";
			this.SelectChildButton.UseVisualStyleBackColor = true;
			this.SelectChildButton.Click += new System.EventHandler(this.SelectAllChildButton_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.ProjectTreeListView);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 35);
			this.panel2.Name = "panel2";
			this.panel2.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.panel2.Size = new System.Drawing.Size(784, 396);
			this.panel2.TabIndex = 55;
			// 
			// ProjectTreeListView
			// 
			this.ProjectTreeListView.CheckBoxes = true;
			this.ProjectTreeListView.ContextMenuStrip = this.Menu;
			this.ProjectTreeListView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
			this.ProjectTreeListView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
			this.ProjectTreeListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ProjectTreeListView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.ProjectTreeListView.ImageIndex = 0;
			this.ProjectTreeListView.ImageList = this.TreeViewNodeImageList;
			this.ProjectTreeListView.Location = new System.Drawing.Point(5, 0);
			this.ProjectTreeListView.Name = "ProjectTreeListView";
			this.ProjectTreeListView.SelectedImageIndex = 0;
			this.ProjectTreeListView.Size = new System.Drawing.Size(774, 396);
			this.ProjectTreeListView.TabIndex = 51;
			this.ProjectTreeListView.TreeNodeChanged += new NY.Common.WinForm.UserControls.MyTreeView.TreeNodeChangedHandle(this.ProjectTreeListView_TreeNodeChanged);
			// 
			// Menu
			// 
			this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemSelectChild,
            this.MenuItemUnSelectChild,
            this.MenuItemSeparator,
            this.MenuItemSelectLevel,
            this.MenuItemUnSelectLevel,
            this.MenuItemSeparator2,
            this.MenuItemSelectAll,
            this.MenuItemUnSelectAll});
			this.Menu.Name = "Menu";
			this.Menu.Size = new System.Drawing.Size(149, 148);
			// 
			// MenuItemSelectChild
			// 
			this.MenuItemSelectChild.Name = "MenuItemSelectChild";
			this.MenuItemSelectChild.Size = new System.Drawing.Size(148, 22);
			this.MenuItemSelectChild.Text = "下级全选";
			this.MenuItemSelectChild.Click += new System.EventHandler(this.MenuItemSelectChild_Click);
			// 
			// MenuItemUnSelectChild
			// 
			this.MenuItemUnSelectChild.Name = "MenuItemUnSelectChild";
			this.MenuItemUnSelectChild.Size = new System.Drawing.Size(148, 22);
			this.MenuItemUnSelectChild.Text = "取消下级选择";
			this.MenuItemUnSelectChild.Click += new System.EventHandler(this.MenuItemUnSelectChild_Click);
			// 
			// MenuItemSeparator
			// 
			this.MenuItemSeparator.Name = "MenuItemSeparator";
			this.MenuItemSeparator.Size = new System.Drawing.Size(145, 6);
			// 
			// MenuItemSelectLevel
			// 
			this.MenuItemSelectLevel.Name = "MenuItemSelectLevel";
			this.MenuItemSelectLevel.Size = new System.Drawing.Size(148, 22);
			this.MenuItemSelectLevel.Text = "同级全选";
			this.MenuItemSelectLevel.Click += new System.EventHandler(this.MenuItemSelectLevel_Click);
			// 
			// MenuItemUnSelectLevel
			// 
			this.MenuItemUnSelectLevel.Name = "MenuItemUnSelectLevel";
			this.MenuItemUnSelectLevel.Size = new System.Drawing.Size(148, 22);
			this.MenuItemUnSelectLevel.Text = "取消同级选择";
			this.MenuItemUnSelectLevel.Click += new System.EventHandler(this.MenuItemUnSelectLevel_Click);
			// 
			// MenuItemSeparator2
			// 
			this.MenuItemSeparator2.Name = "MenuItemSeparator2";
			this.MenuItemSeparator2.Size = new System.Drawing.Size(145, 6);
			// 
			// MenuItemSelectAll
			// 
			this.MenuItemSelectAll.Name = "MenuItemSelectAll";
			this.MenuItemSelectAll.Size = new System.Drawing.Size(148, 22);
			this.MenuItemSelectAll.Text = "全选";
			this.MenuItemSelectAll.Click += new System.EventHandler(this.MenuItemSelectAll_Click);
			// 
			// MenuItemUnSelectAll
			// 
			this.MenuItemUnSelectAll.Name = "MenuItemUnSelectAll";
			this.MenuItemUnSelectAll.Size = new System.Drawing.Size(148, 22);
			this.MenuItemUnSelectAll.Text = "取消选择";
			this.MenuItemUnSelectAll.Click += new System.EventHandler(this.MenuItemUnSelectAll_Click);
			// 
			// TreeViewNodeImageList
			// 
			this.TreeViewNodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("TreeViewNodeImageList.ImageStream")));
			this.TreeViewNodeImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.TreeViewNodeImageList.Images.SetKeyName(0, "other1");
			this.TreeViewNodeImageList.Images.SetKeyName(1, "bu");
			this.TreeViewNodeImageList.Images.SetKeyName(2, "zi");
			this.TreeViewNodeImageList.Images.SetKeyName(3, "xiang");
			this.TreeViewNodeImageList.Images.SetKeyName(4, "jian");
			this.TreeViewNodeImageList.Images.SetKeyName(5, "li");
			this.TreeViewNodeImageList.Images.SetKeyName(6, "aqgn");
			this.TreeViewNodeImageList.Images.SetKeyName(7, "shi");
			this.TreeViewNodeImageList.Images.SetKeyName(8, "ggys");
			this.TreeViewNodeImageList.Images.SetKeyName(9, "other");
			this.TreeViewNodeImageList.Images.SetKeyName(10, "zlkz");
			this.TreeViewNodeImageList.Images.SetKeyName(11, "yuan");
			this.TreeViewNodeImageList.Images.SetKeyName(12, "otherFile_pdf");
			this.TreeViewNodeImageList.Images.SetKeyName(13, "otherFile_bmp");
			this.TreeViewNodeImageList.Images.SetKeyName(14, "otherFile_gif");
			this.TreeViewNodeImageList.Images.SetKeyName(15, "otherFile_xls");
			this.TreeViewNodeImageList.Images.SetKeyName(16, "otherFile_txt");
			this.TreeViewNodeImageList.Images.SetKeyName(17, "otherFile_doc");
			this.TreeViewNodeImageList.Images.SetKeyName(18, "otherFile_jpg");
			this.TreeViewNodeImageList.Images.SetKeyName(19, "otherFile_png");
			this.TreeViewNodeImageList.Images.SetKeyName(20, "otherFile_xlsx");
			this.TreeViewNodeImageList.Images.SetKeyName(21, "otherFile_docx");
			this.TreeViewNodeImageList.Images.SetKeyName(22, "otherFile_wps");
			this.TreeViewNodeImageList.Images.SetKeyName(23, "otherFile_et");
			this.TreeViewNodeImageList.Images.SetKeyName(24, "otherFile_rar");
			this.TreeViewNodeImageList.Images.SetKeyName(25, "otherFile_zip");
			this.TreeViewNodeImageList.Images.SetKeyName(26, "otherFile_dwg");
			this.TreeViewNodeImageList.Images.SetKeyName(27, "home");
			this.TreeViewNodeImageList.Images.SetKeyName(28, "folder");
			this.TreeViewNodeImageList.Images.SetKeyName(29, "szpd");
            this.TreeViewNodeImageList.Images.SetKeyName(30, "wu");
            this.TreeViewNodeImageList.Images.SetKeyName(31, "shi1");
			// 
			// ExportDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(784, 461);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportDialog";
			this.ShowIcon = false;
			this.Text = "导出组卷";
			this.Shown += new System.EventHandler(this.Export2Dialog_Shown);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.Menu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
