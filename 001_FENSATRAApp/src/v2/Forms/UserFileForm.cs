/*
 * Shows a tree of the user's files folder under the configured user data folder, and lets the user
 * open, add, delete and create folders through a context menu, toolbar and drag-and-drop. Each
 * tree node keeps its FileInfo or DirectoryInfo in Tag, and every handler reads that Tag to decide
 * what it may do. LoadFiles rebuilds the whole tree, running tree changes through Invoke so the
 * filesystem scan itself can run off the UI thread. The first load waits until a
 * LeftTabChangeEvent reports the matching page as visible, and after that it happens only once
 * unless the user reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Exceptions;
using NY.Common.Extensions;
using NY.Common.Logging;
using NY.Common.Utils;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.UserControls;
using WELMEREL.AppContract.Events.MainManager;
using FENSATRA.App.v2.Utils;
namespace FENSATRA.App.v2.Forms {

public class UserFileForm : Form, IEventHandler<LeftTabChangeEvent>
{
	private ICommandSender _commandSender;

	private IEventPublisher _eventPublisher;

	private ILogFactory _logFactory;

	private ILog _log;

	/// <summary>
	/// Extensions shown while scanning, compared in lower case; file adds are checked against
	/// Configs.AllowAttachmentFileExts instead.
	/// </summary>
	private List<string> _allowFileExts = new List<string>
	{
		".jpg", ".png", ".gif", ".xls", ".xlsx", ".doc", ".docx", ".pdf", ".wps", ".pg",
		".et"
	};

	/// <summary>
	/// Set by the tab-change handler; together with _dataLoaded it makes the first load lazy and
	/// single.
	/// </summary>
	private bool _formIsShow;

	private bool _dataLoaded;

	private IContainer components = null;

	private Panel panel2;

	private MyTreeView FileTreeView;

	private Panel panel1;

	private ToolStrip Tool;

	private ToolStripButton Tool_Reload;

	private ToolStripSeparator toolStripSeparator1;

	private ToolStripButton Tool_Expand;

	private ToolStripButton Tool_Collapse;

	private ImageList FileImageList;

	private ContextMenuStrip FileMenu;

	private ToolStripMenuItem FileMenu_Open;

	private ToolStripMenuItem FileMenuCreateFolder;

	private ToolStripMenuItem FileMenuAddFile;

	private ToolStripMenuItem FileMenuDelete;

	private ToolStripSeparator FileMenu_Separator1;

	private ToolStripSeparator FileMenu_Separator2;

	public UserFileForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory)
	{
		_commandSender = commandSender;
		_eventPublisher = eventPublisher;
		_logFactory = logFactory;
		_log = logFactory.Create<UserFileForm>();
		InitializeComponent();
		// Set after InitializeComponent so the tree fills its panel, ignoring the designer's fixed
		// location and size.
		FileTreeView.Dock = DockStyle.Fill;
	}

	private void SetNodeImage(TreeNode node, FileSystemInfo info)
	{
		// Folders use the "folder" image key, and files use their extension as the key, matching
		// the names set on FileImageList in InitializeComponent.
		if (info is DirectoryInfo)
		{
			node.ImageKey = "folder";
			node.SelectedImageKey = "folder";
			return;
		}
		if (info is FileInfo)
		{
			FileInfo fileInfo = (FileInfo)info;
			string extension = Path.GetExtension(fileInfo.FullName);
			node.ImageKey = extension;
			node.SelectedImageKey = extension;
		}
	}

	private TreeNode CreateNode(FileSystemInfo info)
	{
		TreeNode treeNode = new TreeNode(info.Name);
		// The Tag holds the FileSystemInfo that every menu, drag and double-click handler casts
		// back.
		treeNode.Tag = info;
		SetNodeImage(treeNode, info);
		return treeNode;
	}

	private bool IsAllowFile(FileInfo info)
	{
		// For example "Report.PDF" gives ".pdf", which is in the list, while "notes.txt" gives
		// ".txt", which is not, so that file is left out of the tree.
		string item = Path.GetExtension(info.FullName).ToLower();
		return _allowFileExts.Contains(item);
	}

	private void RefreshDirectoryTreeView(TreeNode folderNode)
	{
		// Clearing runs on the UI thread, while the directory listing below runs on the calling
		// thread.
		this.Invoke(delegate
		{
			folderNode.Nodes.Clear();
		});
		DirectoryInfo directoryInfo = (DirectoryInfo)folderNode.Tag;
		// A folder that no longer exists is left with no children.
		if (!Directory.Exists(directoryInfo.FullName))
		{
			return;
		}
		FileSystemInfo[] fileSystemInfos = directoryInfo.GetFileSystemInfos();
		foreach (FileSystemInfo entry in fileSystemInfos)
		{
			if (entry is FileInfo && !IsAllowFile((FileInfo)entry))
			{
				continue;
			}
			// Each child is created and attached on the UI thread, and the resulting node is
			// returned so a folder can be filled depth-first by recursion.
			TreeNode childNode = this.Invoke<TreeNode>(() => CreateNode(entry).AddTo(folderNode));
			if (entry is DirectoryInfo)
			{
				RefreshDirectoryTreeView(childNode);
			}
		}
	}

	private void NodeAddAttachment(TreeNode node, string[] files)
	{
		FileSystemInfo fileSystemInfo = (FileSystemInfo)node.Tag;
		if (!(fileSystemInfo is DirectoryInfo))
		{
			throw new BizException("只能往目录下添加文件");
		}
		DirectoryInfo directoryInfo = (DirectoryInfo)fileSystemInfo;
		// Names are lower-cased on both sides, so "A.PDF" being added clashes with an existing
		// "a.pdf".
		List<string> newFileNameList = new List<string>(CollectionUtils.Mapping2(files, (string m) => Path.GetFileName(m).ToLower()));
		List<string> existingFileNameList = new List<string>(CollectionUtils.Mapping2(directoryInfo.GetFiles(), (FileInfo m) => m.Name.ToLower()) ?? new List<string>());
		List<string> conflictFileNameList = existingFileNameList.FindAll((string m) => newFileNameList.Contains(m));
		bool needOverwrite = false;
		if (CollectionUtils.HasLength(conflictFileNameList))
		{
			// One prompt covers all clashes; with two clashing names it asks about 2 files, and
			// the answer applies to every copy below.
			needOverwrite = MessageBox.Show($"存在{conflictFileNameList.Count}个同名文件，是否覆盖？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes;
		}
		bool hasInvalidFile = false;
		foreach (string fileFullName in files)
		{
			string fileName = Path.GetFileName(fileFullName);
			// A file whose extension is not in the configured list is skipped, and one message is
			// shown after the loop.
			if (!Configs.AllowAttachmentFileExts.Contains(Path.GetExtension(fileFullName).ToLower()))
			{
				hasInvalidFile = true;
				continue;
			}
			string targetFullName = Path.Combine(directoryInfo.FullName, fileName);
			IOUtils.CopyFile(fileFullName, targetFullName, needOverwrite);
			// A file that overwrote an existing one already has a node, so only new names get a
			// node, which avoids duplicates.
			if (!existingFileNameList.Contains(fileName.ToLower()))
			{
				TreeNode fileNode = CreateNode(new FileInfo(targetFullName));
				node.Nodes.Add(fileNode);
			}
		}
		node.Expand();
		if (hasInvalidFile)
		{
			MessageBox.Show("部分文件的文件格式不允许嵌入软件使用");
		}
	}

	private void LoadFiles()
	{
		this.Invoke(delegate
		{
			FileTreeView.Nodes.Clear();
		});
		string path = IOUtils.PathCombine(Configs.UserUnityDataFolder, "用户文件");
		// The root node's text comes from the directory name, and its Name is set separately.
		TreeNode node = CreateNode(new DirectoryInfo(path));
		node.Name = "我的文件";
		this.Invoke(delegate
		{
			FileTreeView.Nodes.Add(node);
		});
		RefreshDirectoryTreeView(node);
		this.Invoke(delegate
		{
			node.Expand();
		});
		// Set only after the full scan, so a tab switch during loading does not start a second
		// load.
		_dataLoaded = true;
	}

	private void LoadDataIfNeed()
	{
		if (_formIsShow && !_dataLoaded)
		{
			LoadFiles();
		}
	}

	private void Tool_Expand_Click(object sender, EventArgs e)
	{
		FileTreeView?.CurrentNode?.ExpandAll();
	}

	private void Tool_Collapse_Click(object sender, EventArgs e)
	{
		FileTreeView?.CurrentNode?.Collapse();
	}

	private void Tool_Reload_Click(object sender, EventArgs e)
	{
		LoadFiles();
	}

	private void FileMenu_Opening(object sender, CancelEventArgs e)
	{
		// Everything starts disabled and is enabled only for an existing, selected node.
		FileMenu_Open.Enabled = false;
		FileMenuDelete.Enabled = false;
		FileMenuAddFile.Enabled = false;
		FileMenuCreateFolder.Enabled = false;
		TreeNode currentNode = FileTreeView.CurrentNode;
		if (currentNode != null)
		{
			FileSystemInfo fileSystemInfo = (FileSystemInfo)currentNode.Tag;
			// FileSystemInfo.Exists reflects the state when the info was created or last
			// refreshed, not a fresh disk check.
			if (fileSystemInfo.Exists)
			{
				FileMenu_Open.Enabled = true;
				// The root node has no parent, so it can never be deleted from the menu.
				if (currentNode.Parent != null)
				{
					FileMenuDelete.Enabled = true;
				}
				if (fileSystemInfo is DirectoryInfo)
				{
					FileMenuAddFile.Enabled = true;
					FileMenuCreateFolder.Enabled = true;
				}
			}
		}
	}

	private void FileMenu_Open_Click(object sender, EventArgs e)
	{
		TreeNode currentNode = FileTreeView.CurrentNode;
		if (currentNode == null)
		{
			throw new BizException("请先选中节点");
		}
		string fileName;
		FileSystemInfo fileSystemInfo = (FileSystemInfo)currentNode.Tag;
		if (fileSystemInfo is DirectoryInfo)
		{
			DirectoryInfo directoryInfo = (DirectoryInfo)fileSystemInfo;
			fileName = directoryInfo.FullName;
		}
		else
		{
			if (!(fileSystemInfo is FileInfo))
			{
				throw new ArgumentOutOfRangeException();
			}
			FileInfo fileInfo = (FileInfo)fileSystemInfo;
			fileName = fileInfo.FullName;
		}
		// Process.Start on a path opens it with the shell's default handler, so folders open in
		// the file browser.
		Process.Start(fileName);
	}

	private void FileMenuCreateFolder_Click(object sender, EventArgs e)
	{
		string parentPath;
		TreeNode currentNode = FileTreeView.CurrentNode;
		if (currentNode != null)
		{
			FileSystemInfo fileSystemInfo = (FileSystemInfo)currentNode.Tag;
			if (!(fileSystemInfo is DirectoryInfo))
			{
				throw new BizException("文件节点不能新建文件夹");
			}
			parentPath = ((DirectoryInfo)fileSystemInfo).FullName;
		}
		else
		{
			// With no node selected, the new folder is created directly under the root files
			// folder.
			string rootPath = IOUtils.PathCombine(Configs.UserUnityDataFolder, "用户文件");
			parentPath = rootPath;
		}
		using EditTextDialog editTextDialog = new EditTextDialog("新建文件夹", "文件夹名称");
		if (editTextDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		string content = editTextDialog.Content;
		if (string.IsNullOrEmpty(content))
		{
			throw new BizException("文件夹名称不能为空");
		}
		string path = Path.Combine(parentPath, content);
		if (Directory.Exists(path))
		{
			throw new BizException("该文件夹已存在");
		}
		// The node is added by hand rather than by reloading, so the rest of the tree keeps its
		// expansion state.
		DirectoryInfo directoryInfo = Directory.CreateDirectory(path);
		TreeNode folderNode = CreateNode(directoryInfo);
		if (currentNode != null)
		{
			currentNode.Nodes.Add(folderNode);
			currentNode.Expand();
		}
		else
		{
			FileTreeView.Nodes.Add(folderNode);
		}
	}

	private void FileMenuAddFile_Click(object sender, EventArgs e)
	{
		TreeNode currentNode = FileTreeView.CurrentNode;
		if (currentNode == null)
		{
			return;
		}
		FileSystemInfo fileSystemInfo = (FileSystemInfo)currentNode.Tag;
		if (!(fileSystemInfo is DirectoryInfo))
		{
			throw new BizException("只能往目录下添加文件");
		}
		using OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = Configs.AllowAttachmentFileFilter;
		openFileDialog.Multiselect = true;
		if (openFileDialog.ShowDialog() != DialogResult.OK)
		{
			return;
		}
		if (!CollectionUtils.HasLength(openFileDialog.FileNames))
		{
			throw new BizException("请选择文件");
		}
		NodeAddAttachment(currentNode, openFileDialog.FileNames);
	}

	private void FileMenuDelete_Click(object sender, EventArgs e)
	{
		TreeNode currentNode = FileTreeView.CurrentNode;
		if (currentNode == null)
		{
			throw new BizException("请先选中节点");
		}
		FileSystemInfo fileSystemInfo = (FileSystemInfo)currentNode.Tag;
		if (fileSystemInfo is DirectoryInfo)
		{
			DirectoryInfo directoryInfo = (DirectoryInfo)fileSystemInfo;
			// Folders are removed recursively, contents included, before the node is taken out of
			// the tree.
			Directory.Delete(directoryInfo.FullName, recursive: true);
		}
		else
		{
			if (!(fileSystemInfo is FileInfo))
			{
				throw new ArgumentOutOfRangeException();
			}
			FileInfo fileInfo = (FileInfo)fileSystemInfo;
			IOUtils.DeleteFile(fileInfo.FullName);
		}
		currentNode.Remove();
	}

	private void FileTreeView_DragDrop(object sender, DragEventArgs e)
	{
		// Drop coordinates are screen-based and must be converted to tree client coordinates
		// before hit-testing.
		TreeNode nodeAt = FileTreeView.GetNodeAt(FileTreeView.PointToClient(new Point(e.X, e.Y)));
		if (nodeAt == null)
		{
			return;
		}
		FileSystemInfo fileSystemInfo = (FileSystemInfo)nodeAt.Tag;
		if (!(fileSystemInfo is DirectoryInfo))
		{
			throw new BizException("只能往目录下添加文件");
		}
		string[] array = (string[])e.Data.GetData(DataFormats.FileDrop);
		if (CollectionUtils.HasLength(array))
		{
			DialogResult dialogResult = MessageBox.Show($"确定添加{array.Length}个附件到\"{nodeAt.Text}\"下?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
			// Any result other than No, including closing the box, goes ahead with the add.
			if (dialogResult != DialogResult.No)
			{
				NodeAddAttachment(nodeAt, array);
			}
		}
	}

	private void FileTreeView_DragEnter(object sender, DragEventArgs e)
	{
		// Every drag is accepted here; the target node and the file types are checked only on
		// drop.
		e.Effect = DragDropEffects.Link;
	}

	private void FileTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
	{
		if (e.Node != null)
		{
			FileSystemInfo fileSystemInfo = (FileSystemInfo)e.Node.Tag;
			// Double-click opens files only; on folders it keeps the tree's normal expand and
			// collapse behaviour.
			if (fileSystemInfo is FileInfo)
			{
				Process.Start(fileSystemInfo.FullName);
			}
		}
	}

	void IEventHandler<LeftTabChangeEvent>.Handle(LeftTabChangeEvent @event)
	{
		// Recomputed on every tab change, so hiding the page clears the flag, but loaded data is
		// kept.
		_formIsShow = @event.VisiblePage == LeftTabChangeEvent.Page.UserManual;
		LoadDataIfNeed();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The key names given to FileImageList here must match the extensions that SetNodeImage
	/// assigns; an extension with no matching key gets no matching image.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FENSATRA.App.v2.Forms.UserFileForm));
		panel2 = new System.Windows.Forms.Panel();
		FileTreeView = new NY.Common.WinForm.UserControls.MyTreeView();
		FileMenu = new System.Windows.Forms.ContextMenuStrip(components);
		FileMenu_Open = new System.Windows.Forms.ToolStripMenuItem();
		FileMenu_Separator1 = new System.Windows.Forms.ToolStripSeparator();
		FileMenuCreateFolder = new System.Windows.Forms.ToolStripMenuItem();
		FileMenuAddFile = new System.Windows.Forms.ToolStripMenuItem();
		FileMenu_Separator2 = new System.Windows.Forms.ToolStripSeparator();
		FileMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
		FileImageList = new System.Windows.Forms.ImageList(components);
		panel1 = new System.Windows.Forms.Panel();
		Tool = new System.Windows.Forms.ToolStrip();
		Tool_Reload = new System.Windows.Forms.ToolStripButton();
		toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		Tool_Expand = new System.Windows.Forms.ToolStripButton();
		Tool_Collapse = new System.Windows.Forms.ToolStripButton();
		panel2.SuspendLayout();
		FileMenu.SuspendLayout();
		panel1.SuspendLayout();
		Tool.SuspendLayout();
		this.SuspendLayout();
		panel2.Controls.Add(FileTreeView);
		panel2.Dock = System.Windows.Forms.DockStyle.Fill;
		panel2.Location = new System.Drawing.Point(0, 30);
		panel2.Name = "panel2";
		panel2.Size = new System.Drawing.Size(394, 288);
		panel2.TabIndex = 3;
		FileTreeView.AllowDrop = true;
		FileTreeView.ContextMenuStrip = FileMenu;
		FileTreeView.CurrentNodeBackColor = System.Drawing.SystemColors.Highlight;
		FileTreeView.CurrentNodeFontStyle = System.Drawing.FontStyle.Regular;
		FileTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
		FileTreeView.HideSelection = false;
		FileTreeView.ImageIndex = 0;
		FileTreeView.ImageList = FileImageList;
		FileTreeView.Location = new System.Drawing.Point(64, 46);
		FileTreeView.Name = "FileTreeView";
		FileTreeView.SelectedImageIndex = 0;
		FileTreeView.Size = new System.Drawing.Size(231, 81);
		FileTreeView.TabIndex = 3;
		FileTreeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(FileTreeView_NodeMouseDoubleClick);
		FileTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(FileTreeView_DragDrop);
		FileTreeView.DragEnter += new System.Windows.Forms.DragEventHandler(FileTreeView_DragEnter);
		FileMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[6] { FileMenu_Open, FileMenu_Separator1, FileMenuCreateFolder, FileMenuAddFile, FileMenu_Separator2, FileMenuDelete });
		FileMenu.Name = "FileMenu";
		FileMenu.Size = new System.Drawing.Size(137, 104);
		FileMenu.Opening += new System.ComponentModel.CancelEventHandler(FileMenu_Opening);
		FileMenu_Open.Name = "FileMenu_Open";
		FileMenu_Open.Size = new System.Drawing.Size(136, 22);
		FileMenu_Open.Text = "打开";
		FileMenu_Open.Click += new System.EventHandler(FileMenu_Open_Click);
		FileMenu_Separator1.Name = "FileMenu_Separator1";
		FileMenu_Separator1.Size = new System.Drawing.Size(133, 6);
		FileMenuCreateFolder.Name = "FileMenuCreateFolder";
		FileMenuCreateFolder.Size = new System.Drawing.Size(136, 22);
		FileMenuCreateFolder.Text = "新建文件夹";
		FileMenuCreateFolder.Click += new System.EventHandler(FileMenuCreateFolder_Click);
		FileMenuAddFile.Name = "FileMenuAddFile";
		FileMenuAddFile.Size = new System.Drawing.Size(136, 22);
		FileMenuAddFile.Text = "添加文件";
		FileMenuAddFile.Click += new System.EventHandler(FileMenuAddFile_Click);
		FileMenu_Separator2.Name = "FileMenu_Separator2";
		FileMenu_Separator2.Size = new System.Drawing.Size(133, 6);
		FileMenuDelete.Name = "FileMenuDelete";
		FileMenuDelete.Size = new System.Drawing.Size(136, 22);
		FileMenuDelete.Text = "删除";
		FileMenuDelete.Click += new System.EventHandler(FileMenuDelete_Click);
		FileImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("FileImageList.ImageStream");
		FileImageList.TransparentColor = System.Drawing.Color.Transparent;
		FileImageList.Images.SetKeyName(0, "folder");
		FileImageList.Images.SetKeyName(1, ".pdf");
		FileImageList.Images.SetKeyName(2, ".bmp");
		FileImageList.Images.SetKeyName(3, ".gif");
		FileImageList.Images.SetKeyName(4, ".xls");
		FileImageList.Images.SetKeyName(5, ".txt");
		FileImageList.Images.SetKeyName(6, ".doc");
		FileImageList.Images.SetKeyName(7, ".jpg");
		FileImageList.Images.SetKeyName(8, ".png");
		FileImageList.Images.SetKeyName(9, ".xlsx");
		FileImageList.Images.SetKeyName(10, ".docx");
		FileImageList.Images.SetKeyName(11, ".wps");
		FileImageList.Images.SetKeyName(12, ".et");
		FileImageList.Images.SetKeyName(13, ".rar");
		FileImageList.Images.SetKeyName(14, ".zip");
		panel1.Controls.Add(Tool);
		panel1.Dock = System.Windows.Forms.DockStyle.Top;
		panel1.Location = new System.Drawing.Point(0, 0);
		panel1.Name = "panel1";
		panel1.Size = new System.Drawing.Size(394, 30);
		panel1.TabIndex = 2;
		Tool.Dock = System.Windows.Forms.DockStyle.Fill;
		Tool.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		Tool.ImageScalingSize = new System.Drawing.Size(20, 20);
		Tool.Items.AddRange(new System.Windows.Forms.ToolStripItem[4] { Tool_Reload, toolStripSeparator1, Tool_Expand, Tool_Collapse });
		Tool.Location = new System.Drawing.Point(0, 0);
		Tool.Name = "Tool";
		Tool.Size = new System.Drawing.Size(394, 30);
		Tool.TabIndex = 66;
		Tool.Text = "toolStrip1";
		Tool_Reload.Image = FENSATRA.App.Properties.Resources.button_synchronize_blue;
		Tool_Reload.ImageTransparentColor = System.Drawing.Color.Magenta;
		Tool_Reload.Name = "Tool_Reload";
		Tool_Reload.Size = new System.Drawing.Size(56, 27);
		Tool_Reload.Text = "刷新";
		Tool_Reload.Click += new System.EventHandler(Tool_Reload_Click);
		toolStripSeparator1.Name = "toolStripSeparator1";
		toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
		Tool_Expand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		Tool_Expand.Image = FENSATRA.App.Properties.Resources.expand_alt_blue;
		Tool_Expand.ImageTransparentColor = System.Drawing.Color.Magenta;
		Tool_Expand.Name = "Tool_Expand";
		Tool_Expand.Size = new System.Drawing.Size(24, 27);
		Tool_Expand.Text = "展开";
		Tool_Expand.Click += new System.EventHandler(Tool_Expand_Click);
		Tool_Collapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		Tool_Collapse.Image = FENSATRA.App.Properties.Resources.collapse_alt_blue;
		Tool_Collapse.ImageTransparentColor = System.Drawing.Color.Magenta;
		Tool_Collapse.Name = "Tool_Collapse";
		Tool_Collapse.Size = new System.Drawing.Size(24, 27);
		Tool_Collapse.Text = "折叠";
		Tool_Collapse.Click += new System.EventHandler(Tool_Collapse_Click);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.ClientSize = new System.Drawing.Size(394, 318);
		this.Controls.Add(panel2);
		this.Controls.Add(panel1);
		base.Name = "UserFileForm";
		this.Text = "UserFileForm";
		panel2.ResumeLayout(false);
		FileMenu.ResumeLayout(false);
		panel1.ResumeLayout(false);
		panel1.PerformLayout();
		Tool.ResumeLayout(false);
		Tool.PerformLayout();
		this.ResumeLayout(false);
	}
}
}
