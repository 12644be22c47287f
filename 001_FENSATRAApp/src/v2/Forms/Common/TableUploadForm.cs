/*
 * Shows a table's content in a Cell control and shares it with a description the user enters. On
 * submit, the code gets upload credentials for the table and saves the current content as
 * temporary cell, PDF, Excel and per-page JPEG files. It uploads each file through
 * CommonUtils.AliyunUploadFile and sends ShareTableCommand with the returned URLs, then asks for
 * the temporary files to be removed. The steps run inside ProgressTaskForm. Its completion
 * callback shows a notification and closes the form through Invoke.
 */
using FENSATRA.App.v2.Utils;
using NY.Common;
using NY.Common.Bus;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NY.Common.Logging;
using NY.Common.WinForm.Dialogs;
using NY.Common.WinForm.Forms;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Utils;
using NY.Common.Extensions;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DratebexApi.Table;

namespace FENSATRA.App.v2.Forms.Common
{
    public partial class TableUploadForm : DialogBase
    {
        private byte[] _cellContent = null;
        private ILogFactory _logFactory;
        private ILog _log;
        private string _infoUri;
        private string _infoId;
        private ICommandSender _commandSender;
        private IEventPublisher _eventPublisher;

        public TableUploadForm(ICommandSender commandSender, IEventPublisher eventPublisher, ILogFactory logFactory,
            byte[] cellContent, string name, string infoUri, string infoId)
        {
            InitializeComponent();
            _commandSender = commandSender;
            _eventPublisher = eventPublisher;
            _log = logFactory.Create<TableUploadForm>();

            _cellContent = cellContent;
            _infoUri = infoUri;
            _infoId = infoId;
        }


        /// <summary>
        /// Builds the object key by joining uploadInfo.Path directly with the file name, with no
        /// separator added. For example, Path "a/b/" and "C:\t\x.cell" give "a/b/x.cell", so Path
        /// must carry its own trailing separator. The returned string is the URL passed on in
        /// ShareTableCommand.
        /// </summary>
        private string UploadFileName(string fileName, string contentType, ApplyShareTableCommand.ApplyShareTableResult uploadInfo,
    string downloadName = null)
        {
            return CommonUtils.AliyunUploadFile(fileName, contentType, uploadInfo.Region, uploadInfo.Bucket,
            string.Format("{0}{1}", uploadInfo.Path, Path.GetFileName(fileName)), uploadInfo.Policy, uploadInfo.AccessId, uploadInfo.Signature,
            downloadName);
        }

        /// <summary>
        /// CommonUtils.ClearCellProjectInfo runs before the user can edit or submit, so what gets
        /// shared is Cell1 after that clearing plus any later edits. The cursor starts at sheet 0,
        /// column 1, row 1.
        /// </summary>
        private void TableUploadForm_Shown(object sender, EventArgs e)
        {
            CellUtils.SetContent(Cell1, _cellContent);
            CellUtils.Goto(Cell1, new CellPosition() { Sheet = 0, Col = 1, Row = 1 });
            CellUtils.SetRulerStatus(Cell1, false);
            CommonUtils.ClearCellProjectInfo(Cell1);
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            ProgressTaskForm.Start("正在分享", true,
                (progressReport, checkCancel, form) =>
                {
                    // Every step reports -1 until the final call, which reports 100.
                    progressReport(-1, null);

                    var uploadInfo = _commandSender.SendAndGetResult(new ApplyShareTableCommand() { TableUri = _infoUri, ClientTableId = _infoId },
                        m => m.ReturnUploadInfo);
                    
                    // A single GUID names every temporary file of this share. Page images add an
                    // index, giving names such as {guid}_0.jpg and {guid}_1.jpg.
                    var guid = Guid.NewGuid().ToString();
                    var filePath = ComputerUtils.GetTemplatePath();
                    var tempCellPath = IOUtils.PathCombine(filePath, $"{guid}.cell");
                    var tempPdfPath = IOUtils.PathCombine(filePath, $"{guid}.pdf");
                    var tempXlsPath = IOUtils.PathCombine(filePath, $"{guid}.xls");

                    var tempJpgFileNames = new List<string>();

                    //保存内容
                    var cellContent = CellUtils.GetContent(Cell1);
                    // The content is read from Cell1 at submit time, so edits made in the form are
                    // included.
                    progressReport.Invoke(-1, "生成分享数据");
                    File.WriteAllBytes(tempCellPath, cellContent);

                    // Exports come from a separate cell with the ruler turned on and colors
                    // cleared, which leaves Cell1 as the user sees it. The using block disposes
                    // that cell before the PDF is turned into images.
                    using (var tempCell = CellUtils.CreateCell(cellContent))
                    {
                        CellUtils.SetRulerStatus(tempCell, true);
                        CellUtils.ClearColor(tempCell);

                        CellUtils.ExportPdf(tempCell, tempPdfPath, false);
                        CellUtils.ExportExcel(tempCell, tempXlsPath);
                    }
                    var jpegBytes = CommonUtils.GetPdfJpegs(tempPdfPath);
                    // A null or empty result produces no image files, and so no JPEG uploads.
                    if (jpegBytes?.Count > 0)
                    {
                        for (var i = 0; i < jpegBytes.Count; i++)
                        {
                            var jpegPath = IOUtils.PathCombine(filePath, $"{guid}_{i}.jpg");
                            File.WriteAllBytes(jpegPath, jpegBytes[i]);
                            tempJpgFileNames.Add(jpegPath);
                        }
                    }

                    // The default name is used only as the download name of the Excel file.
                    var name = this.NameTextBox.Text.Trim();
                    if (string.IsNullOrEmpty(name))
                    {
                        name = "示例";
                    }

                    progressReport(-1, "分享您的数据中");

                    // Only the Excel upload is given a download name. The cell file and the images
                    // keep their GUID-based names.
                    var cellUrl = this.UploadFileName(tempCellPath, "application/octet-stream", uploadInfo, null);
                    var xlsUrl = this.UploadFileName(tempXlsPath, "application/vnd.ms-excel", uploadInfo, $"{name}.xls");
                    var jpgUrls = new List<string>();
                    foreach (var tempJpgFileName in tempJpgFileNames)
                    {
                        var jpgUrl = this.UploadFileName(tempJpgFileName, "image/jpeg", uploadInfo, null);
                        jpgUrls.Add(jpgUrl);
                    }

                    progressReport(-1, "分享您的数据中");
                    _commandSender.Send(new ShareTableCommand()
                    {
                        InfoUri = _infoUri,
                        ClientTableId = _infoId,
                        Name = this.NameTextBox.Text.Trim(),
                        TempCellUrl = cellUrl,
                        TempXlsUrl = xlsUrl,
                        TempJpgUrls = jpgUrls?.Mapping(m => new ShareTableCommand.JpgModel {PictureUrl = m}),
                    });
                    progressReport(-1, "分享即将完成");


                    // These removal commands run only after ShareTableCommand has returned,
                    // because an exception in any earlier step ends the callback before this
                    // point.
                    _commandSender.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType.File, tempCellPath));
                    _commandSender.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType.File, tempPdfPath));
                    _commandSender.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType.File, tempXlsPath));

                    if (tempJpgFileNames?.Count > 0)
                    {
                        foreach (var tempJpgFile in tempJpgFileNames)
                        {
                            _commandSender.Send(new RemoveTempFileOrFolderIfFailWithRecordCommand(RemoveTempFileOrFolderIfFailWithRecordCommand.InfoType.File, tempJpgFile));
                        }
                    }

                    progressReport(100, null);
                },
                form =>
                {
                    // Runs once the work callback has finished. Close is marshaled through Invoke.
                    _commandSender.Send(new ShowNotifyCommand("分享成功！"));

                    this.Invoke(() =>
                    {
                        this.Close();
                    });
                }, log: _log)
            ;
        }

        protected override bool HandleEnterKey
        {
            get { return false; }
        }
    }
}
