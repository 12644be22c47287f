/*
 * Static helpers for the desktop app. They provide cached machine identifiers and environment
 * strings, and extension helpers on the AxCell spreadsheet control for picking dates, setting
 * default images and blanking project fields. They also cover a multipart form upload to an
 * object-storage bucket, rendering PDF pages to JPEG bytes, making names unique and cleaning node
 * names. The only shared state is the two cached identifier fields; each is filled on first read
 * and reused afterwards. The cell helpers hand the real work to CellUtils and LinkUtils, and the
 * upload hands it to HttpUtils.
 */
using System;
using System.IO;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Exceptions;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.UserSession;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Entities.Mbs;
using NY.Common.WinForm.Dialogs;
using PdfiumViewer;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using NY.Common.Bus;
using NY.Common.Extensions;

namespace FENSATRA.App.v2.Utils
{
    /// <summary>
    /// 项目通用工具类
    /// </summary>
    static class CommonUtils
    {
        /// <summary>
        /// 是否为 Windows XP 系列（NT 5.x）
        /// </summary>
        public static bool IsXp
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major == 5; }
        }

        /// <summary>
        /// Cache behind CpuNumber. Null means the hardware has not been queried yet. An empty
        /// string records a failed or empty lookup, so the query is not retried.
        /// </summary>
        private static string _cpuNumber;

        /// <summary>
        /// CPU 序列号
        /// </summary>
        public static string CpuNumber
        {
            get
            {
                // The query runs only while the cache is null. After the first read, whether it
                // succeeded or not, every later call returns the stored value.
                if (_cpuNumber == null)
                {
                    try
                    {
                        _cpuNumber = ComputerUtils.GetFirstCpuNumber() ?? String.Empty;
                    }
                    catch
                    {
                        // Any exception from the hardware query is swallowed and stored as empty,
                        // so callers never see a failure and never get null.
                        _cpuNumber = String.Empty;
                    }
                }
                return _cpuNumber;
            }
        }

        /// <summary>
        /// Follows the same caching rule as _cpuNumber: null until the first read, empty string
        /// after a failed or empty lookup.
        /// </summary>
        private static string _diskVolumeSerialNumber;

        /// <summary>
        /// 磁盘序列号
        /// </summary>
        public static string DiskVolumeSerialNumber
        {
            get
            {
                if (_diskVolumeSerialNumber == null)
                {
                    try
                    {
                        _diskVolumeSerialNumber = ComputerUtils.GetFirstDiskNumber() ?? String.Empty;
                    }
                    catch
                    {
                        _diskVolumeSerialNumber = String.Empty;
                    }
                }
                return _diskVolumeSerialNumber;
            }
        }

        /// <summary>
        /// 操作系统代码
        /// </summary>
        public static string OsCode
        {
            // Returns the whole OSVersion text, platform name plus version numbers, not just the
            // major number that IsXp tests.
            get { return Environment.OSVersion.ToString(); }
        }

        /// <summary>
        /// 软件版本
        /// </summary>
        public static string SoftwareVersion
        {
            // Reads the version of the executing assembly, which is the assembly containing this
            // class, not necessarily the entry program.
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// .NET 版本
        /// </summary>
        public static string NETVersion
        {
            get { return Environment.Version?.ToString(); }
        }

        /// <summary>
        /// 强制将系统图标载入
        /// 这种方式不好，所以本方法置空
        /// </summary>
        [Obsolete("强制将系统图标载入，这种方式不好，所以本方法置空")]
        public static void LoadDefaultImage(this AxCELL50Lib.AxCell cell)
        {

        }
        /// <summary>
        /// 设置当前打开文件的默认系统印章和图片
        /// </summary>
        /// <param name="cell"></param>
        public static void SetDefaultImage(this AxCELL50Lib.AxCell cell)
        {
            CellUtils.SetDefaultImage(cell);
        }
        /// <summary>
        /// 重算公式
        /// </summary>
        public static void CalculateFormula(AxCELL50Lib.AxCell cell)
        {
            // Recalculation here consists only of asking the control to redraw itself; nothing
            // else is triggered.
            cell.ReDraw();
        }
        /// <summary>
        /// 显示日期选择窗体
        /// </summary>
        public static void ShowDateSet(this AxCELL50Lib.AxCell cell, CellPosition position)
        {
            using (DateSelectDialog dialog = new DateSelectDialog())
            {
                // The dialog is placed about 50 pixels up and left of the mouse, then clamped into
                // the primary screen's working area.
                Point pt = Control.MousePosition;
                dialog.StartPosition = FormStartPosition.Manual;
                int left = pt.X - 50;
                int top = pt.Y - 50;
                int maxTop = Screen.PrimaryScreen.WorkingArea.Height - dialog.Height;
                int maxLeft = Screen.PrimaryScreen.WorkingArea.Width - dialog.Width;
                // Upper limits are applied before the zero floors, so a dialog larger than the
                // screen ends at 0 and its top-left stays visible. Example: working width 1200,
                // dialog width 300, mouse X 1000 gives left 950, clamped to maxLeft 900.
                left = left.IfGtBecome(maxLeft, maxLeft);
                top = top.IfGtBecome(maxTop, maxTop);
                left = left.IfLtBecome(0, 0);
                top = top.IfLtBecome(0, 0);
                dialog.Left = left;
                dialog.Top = top;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // If the dialog returns no date string, the blank year/month/day template is
                    // written instead. SaveEdit then commits the edit to the control.
                    CellUtils.SetCellString(cell, position, dialog.ReturnDateString.IfNullOrEmptyThenBecome("  年  月  日"));
                    cell.SaveEdit();
                }
            }
        }
        
        /// <summary>
        /// 清除工程信息
        /// </summary>
        public static void ClearCellProjectInfo(AxCELL50Lib.AxCell cell)
        {
            // Linked cells whose note is in this list are left untouched. Every other CellValue
            // link whose note starts with "a" is overwritten below.
            var nameValues = new List<string>
            {
                "a140203",
                "a140303",
                "a140403",
                "a140503",
                "a140603",
                "a140703",
                "a140803",
                "a140903",
                "a141003",
                "a141103",
                "a141203",
                "a141303",
                "a141403",
                "a141503",
                "a141603",
                "a141807",
                "a141908",
                "a142007",
                "a142107",
                "a142207",
                "a142307",
                "a142407",
                "a142507",
                "a142607",
                "a142707",
                "a142807",
                "a142907",
                "a143007",
                "a143107",
                "a143207"
            };

            // A null or empty link list leaves the sheet unchanged. Only links of type CellValue
            // are examined.
            var linkInfos = LinkUtils.GetCellLinkVarInfos(cell);
            if (linkInfos?.Count > 0)
            {
                foreach (var linkInfo in linkInfos)
                {
                    if (linkInfo.Type == VarType.CellValue)
                    {
                        var linkModel = LinkUtils.GetCellLinkModel(cell, linkInfo.Col, linkInfo.Row, linkInfo.Sheet);

                        // The leading "a" is matched case-insensitively, but the exclusion list
                        // and the a100/a101 checks compare exactly. So a note like "A100" falls
                        // into the generic branch.
                        if (linkModel?.Note?.StartsWith("a", StringComparison.OrdinalIgnoreCase) ?? false)
                        {
                            var note = linkModel.Note;
                            if (!nameValues.Contains(linkModel.Note))
                            {
                                string value;

                                // 工程名称
                                if (note == "a100" || note == "a101")
                                {
                                    value = "那云大厦";
                                }
                                else
                                {
                                    // Any other cell becomes a placeholder only if it currently
                                    // holds non-blank text. Blank or whitespace-only cells are
                                    // written as empty, so empty fields stay empty.
                                    if (!string.IsNullOrEmpty(CellUtils.GetCellString(cell, new CellPosition { Row = linkInfo.Row, Col = linkInfo.Col, Sheet = linkInfo.Sheet })?.Trim()))
                                    {
                                        value = "XXX";
                                    }
                                    else
                                    {
                                        value = string.Empty;
                                    }
                                }
                                CellUtils.SetCellString(cell, new CellPosition { Row = linkInfo.Row, Col = linkInfo.Col, Sheet = linkInfo.Sheet }, value);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Posts the local file as a multipart form to a bucket URL, built by formatting
        /// Configs.UploadBaseUrl with bucket and region as arguments {0} and {1}. The policy,
        /// access id and signature must already be issued for storePath; this method only forwards
        /// them. It returns domain/storePath on HTTP 200 and throws BizException on any other
        /// status or a null response. The field names follow the Alibaba Cloud OSS form-upload
        /// layout.
        /// </summary>
        public static string AliyunUploadFile(string fileName, string contentType, string region, string bucket, string storePath, string policy,
            string accessId, string signature, string downloadName = null)
        {
            string domain = string.Format(Configs.UploadBaseUrl, bucket, region);
            var paramDic = new Dictionary<string, string>
            {
                { "key", $"{storePath}" },
                { "policy", policy },
                { "OSSAccessKeyId", accessId },
                { "success_action_status", "200" },
                { "Signature", signature },
                { "Content-Type", contentType }
            };
            // With a download name, a Content-Disposition field is added so the stored object
            // downloads under that URL-encoded file name.
            if (!string.IsNullOrEmpty(downloadName))
            {
                paramDic.Add("Content-Disposition", $"attachment; filename=\"{HttpUtility.UrlEncode(downloadName)}\"");
            }
            // The whole file is read into memory before posting. The timeout is 600000 ms (10
            // minutes) when Configs.UploadTimeout is null. The form's file name is the last
            // segment of storePath, not the local file name.
            using (var resp = HttpUtils.MultipartPostFile(domain, paramDic, Path.GetFileName(storePath), contentType, File.ReadAllBytes(fileName), Configs.UploadTimeout ?? 600000))
            {
                // success_action_status is set to "200" above, which asks the server to answer 200
                // on success and matches this check.
                if (resp?.StatusCode == HttpStatusCode.OK)
                {
                    return $"{domain}/{storePath}";
                }
                else
                {
                    throw new BizException("上传失败");
                }
            }
        }

        /// <summary>
        /// Returns the first codec whose FormatID equals the format's Guid, or null when none
        /// matches.
        /// </summary>
        private static ImageCodecInfo GetEncoder(ImageFormat imageFormat)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == imageFormat.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        /// <summary>
        /// 加载PDF文件中的图片
        /// </summary>
        public static List<byte[]> GetPdfJpegs(string pdfFileName)
        {
            // Produces one JPEG byte array per page, in page order; a PDF with no pages gives an
            // empty list.
            var buffers = new List<byte[]>();
            using (var document = PdfDocument.Load(pdfFileName))
            {
                // 读取Pdf总页数
                for (int i = 0; i < document.PageCount; i++)  
                {
                    // Each page is rendered at its PageSizes width and height truncated to int, at
                    // 96 DPI on both axes, with the final Render flag set to false (not for
                    // printing).
                    using (var pdfImage = document.Render(i, (int)document.PageSizes[i].Width, (int)document.PageSizes[i].Height, 96, 96, false))
                    {
                        var encoderParameters = new EncoderParameters(1);
                        // JPEG quality 50 on the 0–100 scale trades image detail for smaller
                        // buffers. It applies through the codec that GetEncoder finds.
                        encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, 50L);
                        using (var ms1 = new MemoryStream())
                        {
                            pdfImage.Save(ms1, GetEncoder(ImageFormat.Jpeg), encoderParameters);
                            buffers.Add(ms1.ToArray());
                        }
                    }
                }
            }
            return buffers;
        }
        /// <summary>
        /// 获取唯一名字称
        /// </summary>
        public static string GetUniqueName(string name, List<string> names)
        {
            // Returns name unchanged when names is null, empty or does not contain it. Otherwise
            // it tries name(1), name(2) and so on up to name(100); for example, names {"A",
            // "A(1)"} gives "A(2)". If name(100) is also taken, it falls back to name plus a new
            // GUID in parentheses, without checking that against the list.
            string result = name;
            if (names?.Count > 0)
            {
                for (int i = 0; ; )
                {
                    if (names.Contains(result))
                    {
                        if (i >= 100)
                        {
                            result = $"{name}({Guid.NewGuid()})";
                            break;
                        }
                        else
                        {
                            result = $"{name}({++i})";
                        }
                    }
                    else
                    {
                        break;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// 去掉节点中的无效字符
        /// 这里清除的字符都是因为目标文件系统不允许有特殊字符串导致
        /// </summary>
        public static string NodeNameClear(string text)
        {
            // Removes every tab, CR and LF anywhere in the text, then trims the ends; for example
            // "a\tb\n " becomes "ab". A null input returns null.
            return text?.Replace("\t", string.Empty)?.Replace("\r", string.Empty)?.Replace("\n", string.Empty)?.Trim();
        }
    }
}
