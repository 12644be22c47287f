/*
 * Builds the collection sheets of a project-tree node. It gathers the node's descendants from
 * AppContext.CurrentProjectInfos, reads values out of each descendant's cell document, and writes
 * row numbers, counts and names into named areas of the node's own document. Collection is the
 * entry point: it strips extra sheets from a hidden cell built from the node's content, lets
 * NewTotalCellChild add sheets and fill them, and returns the resulting content. The
 * checklist-level rows and the node they were built for are kept in static fields, and
 * EditCapacity accepts only that same node afterwards. EditCapacity pushes capacities read from
 * the sheet back into each child document in memory, and Fbfx lookups are cached per instance.
 */
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Cell50;
using NY.Cell.Models;
using NY.Common;
using NY.Common.Exceptions;
using NY.Common.Utils;
using FENSATRA.Api;
using FENSATRA.App.Helper;
using FENSATRA.App.Models;
using FENSATRA.Contract.Entites;
using FENSATRA.Contract.Entites.Models;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.Entites.System;
using System;
using System.Collections.Generic;
using NY.Common.Helper;

namespace FENSATRA.App.Business
{
    /// <summary>
    /// The two static fields are shared by every instance, so a collection run on one instance
    /// decides what EditCapacity on any instance accepts. The Fbfx cache belongs to a single
    /// instance.
    /// </summary>
    internal class ProjectCollection
    {
        /// <summary>
        /// 最后统计的分项工程信息,用于快速检测是否支持强制汇总替换.
        /// </summary>
        private static ProjectInfo _lastCollectionProjectInfo;

        /// <summary>
        /// Holds the rows gathered for a checklist-level node in the last run, in the depth-first
        /// order of LoadChildNewNodeData. EditCapacity maps the Nth logical cell of the capacity
        /// area to the Nth entry and writes back through its PathNode. For project-level runs it is
        /// left as a new empty list.
        /// </summary>
        private static List<XiangItem> _xiangItemList;
        /// <summary>
        /// Fbfx entries keyed by numeric id, created on first use by GetFbfx. Only non-null lookups
        /// are stored, so an unknown id is queried again on every call.
        /// </summary>
        private Dictionary<long, Fbfx> _fbfxCache;

        /// <summary>
        /// 检查结果分项统计并替换.
        /// </summary>
        /// <param name="projectInfo"></param>
        /// <param name="projectInfoCell"></param>
        private void NewTotalCellChild(ProjectInfo projectInfo, AxCell projectInfoCell)
        {
            // The number of cells in the 序号 area is the number of rows one sheet can hold. A
            // template without that area (count 0) is left untouched, and the static state from
            // the previous run is kept.
            var count = CellCore.GetAreaCellCount(projectInfoCell, "序号[]");
            if (count == 0)
            {
                return;
            }
            // A fresh list is assigned before loading, and xiangList below is the same object, so
            // the rows LoadChildNewNodeData appends are the ones EditCapacity later reads.
            _xiangItemList = new List<XiangItem>();
            // Recorded here so that EditCapacity's reference check matches this exact ProjectInfo
            // instance.
            _lastCollectionProjectInfo = projectInfo;
            var zifbgrow = 0;
            var itemList = new List<Item>();
            var xiangList = _xiangItemList;
            int totalCount;
            var ziNum = 0;
            // Project and SubProject nodes are summarised by Item rows, one per CheckList
            // descendant. Any other type goes through the XiangItem path, which
            // LoadChildNewNodeData fills only when the node is a CheckList, so other types end
            // with empty lists and totalCount 0.
            if (projectInfo.Type == InfoType.Project || projectInfo.Type == InfoType.SubProject)
            {
                itemList.Clear();
                LoadChildNewNodeData(projectInfo, projectInfo, ref ziNum, ref itemList, ref xiangList);
                totalCount = itemList.Count;
            }
            else
            {
                xiangList.Clear();
                LoadChildNewNodeData(projectInfo, projectInfo, ref ziNum, ref itemList, ref xiangList);
                totalCount = xiangList.Count;
            }

            // Sheet 0 is made current first so that GetCurSheet below reads 0 when there is no
            // cover sheet.
            projectInfoCell.SetCurSheet(0);
            // 需要sheet数量
            var sheetNum = totalCount / count;
            // sheetNum is the number of sheets needed beyond the first. With count 10, 25 rows
            // give 25/10 = 2 extra sheets (3 in all), and 20 rows give 2, minus 1 for the exact
            // fit, so 1 extra. With 0 rows the result is -1, which never triggers an insert.
            if (totalCount % count == 0)
            {
                sheetNum--;
            }

            var index = projectInfoCell.GetCurSheet();
            var totalSheetNum = projectInfoCell.GetTotalSheets();
            // A first sheet labelled 报验单 is a cover that stays as it is. The template is then
            // sheet 1, index becomes 1, and totalSheetNum counts only the sheets after the cover.
            if (projectInfoCell.GetSheetLabel(0) == "报验单")
            {
                index = 1;
                totalSheetNum--;
                projectInfoCell.SetCurSheet(1);
                // Inserts just enough sheets after the template to reach sheetNum + 1 data sheets.
                // It then runs CopySheet and CopySheetVar between the template at index 1 and
                // every sheet from 2 to the end, so each carries the template's layout and cell
                // variables. After RemoveOtherCollectSheet only the template is left, so a
                // sheetNum of 2 inserts 2 sheets.
                if (totalSheetNum < sheetNum + 1)//插入表页
                {
                    projectInfoCell.InsertSheet(2, sheetNum - totalSheetNum + 1);
                    var sheetMax = projectInfoCell.GetTotalSheets();
                    for (var i = 2; i < sheetMax; i++)
                    {
                        projectInfoCell.CopySheet(i, index);
                        CellCore.CopySheetVar(projectInfoCell, index, i);
                    }
                }
                projectInfoCell.SetCurSheet(1);
            }
            else
            {
                projectInfoCell.SetCurSheet(0);
                // Without a cover the template is sheet 0. Inserting sheetNum - totalSheetNum + 1
                // sheets at position 1 and copying into sheets 1..sheetNum matches a document that
                // holds only the template, which Collection arranges by removing the other sheets
                // first.
                if (totalSheetNum < sheetNum + 1)//插入表页
                {
                    projectInfoCell.InsertSheet(1, sheetNum - totalSheetNum + 1);
                    for (var i = 1; i <= sheetNum; i++)
                    {
                        projectInfoCell.CopySheet(i, index);
                        CellCore.CopySheetVar(projectInfoCell, index, i);
                    }
                }
                projectInfoCell.SetCurSheet(0);
            }

            // allindex is the sheet count after insertion, and every loop below writes sheets
            // index..allindex-1 in turn.
            var allindex = projectInfoCell.GetTotalSheets();
            int row = 0, col = 0, nSheet = 0;
            // Header cells: each is located once by its cell variable, and that position is
            // written on every data sheet, with "/" shown for a zero count.
            if (projectInfo.Type == InfoType.Project || projectInfo.Type == InfoType.SubProject)
            {
                // ziNum is the number of SubProject nodes anywhere below this node, counted during
                // the load.
                if (projectInfoCell.GetCellVar("子分部工程数量[]", ref row, ref col, ref nSheet))
                {
                    for (var i = index; i < allindex; i++)
                    {
                        var zifbSum = "/";
                        if (ziNum != 0)
                        {
                            zifbSum = ziNum.ToString();
                        }
                        projectInfoCell.SetCellString(row, col, i, "");
                        projectInfoCell.SetCellString(row, col, i, zifbSum);
                    }
                }

                // The sub-item count is the number of Item rows, which means the number of
                // CheckList descendants.
                if (projectInfoCell.GetCellVar("分项工程数量[]", ref row, ref col, ref nSheet))
                {
                    for (var i = index; i < allindex; i++)
                    {
                        var fxgcsum = "/";
                        if (itemList.Count != 0)
                        {
                            totalCount = itemList.Count;
                            fxgcsum = totalCount.ToString();
                        }
                        projectInfoCell.SetCellString(row, col, i, "");
                        projectInfoCell.SetCellString(row, col, i, fxgcsum);
                    }
                }
            }
            else
            {
                // For other node types the header shows the node's own Fbfx BelongNo, the division
                // name composed by GetFbzfbName, the summed capacity and the number of XiangItem
                // rows. A JianNo that does not resolve gives an empty string.
                var fbfxItem = this.GetFbfx(projectInfo.JianNo);
                // 编号
                if (projectInfoCell.GetCellVar("编号[]", ref row, ref col, ref nSheet))
                {
                    var value = fbfxItem?.BelongNo ?? string.Empty;
                    for (var i = index; i < allindex; i++)
                    {
                        projectInfoCell.SetCellString(row, col, i, "");
                        projectInfoCell.SetCellString(row, col, i, value);
                    }
                }

                // 分部部位
                if (projectInfoCell.GetCellVar("分部(子分部)工程名称[]", ref row, ref col, ref nSheet))
                {
                    var value = this.GetFbzfbName(projectInfo.JianNo) ?? string.Empty;
                    for (var i = index; i < allindex; i++)
                    {
                        projectInfoCell.SetCellString(row, col, i, "");
                        projectInfoCell.SetCellString(row, col, i, value);
                    }
                }

                // 分项工程工程量
                if (projectInfoCell.GetCellVar("分项工程工程量[]", ref row, ref col, ref nSheet))
                {
                    // Sums each row's capacity text after StringNumberSum and skips rows whose
                    // result is not an integer. For example, capacities "12" and "8" give 20, and
                    // a total of 0 shows "/".
                    int sum = 0;
                    foreach (var item in xiangList)
                    {
                        if (int.TryParse(StringUtils.StringNumberSum(item.JianNum), out int num))
                        {
                            sum += num;
                        }
                    }
                    for (var i = index; i < allindex; i++)
                    {
                        var xmgcsl = "/";
                        if (sum != 0)
                            xmgcsl = sum.ToString();

                        projectInfoCell.SetCellString(row, col, i, "");
                        projectInfoCell.SetCellString(row, col, i, xmgcsl);
                    }
                }
                // 检验批数量
                if (projectInfoCell.GetCellVar("检验批数量[]", ref row, ref col, ref nSheet))
                {
                    for (var i = index; i < allindex; i++)
                    {
                        var value = "/";
                        if (xiangList.Count != 0)
                        {
                            totalCount = xiangList.Count;
                            value = totalCount.ToString();
                        }
                        projectInfoCell.SetCellString(row, col, i, "");
                        projectInfoCell.SetCellString(row, col, i, value);
                    }
                }
            }

            // Table body: each named area is filled on its own, with zifbgrow restarting at 0 per
            // area and running on across sheets. With 10 cells per sheet and 25 rows, sheet 1 gets
            // rows 0–9, sheet 2 gets rows 10–19, and sheet 3 gets rows 20–24 followed by blanks.
            if (projectInfo.Type == InfoType.Project || projectInfo.Type == InfoType.SubProject)
            {
                #region 更新列表数据中

                int labelCol = 0;
                int labelRow = 0;
                int labelCol2 = 0;
                int labelRow2 = 0;
                int labelSheet = 0;
                // The out values are used as start column, start row, end column and end row,
                // since SetCellString takes column, row, sheet. The sheet value is ignored and the
                // same rectangle is used on every data sheet, so all data sheets must share the
                // template layout.
                projectInfoCell.GetAreaVar("序号[]", ref labelCol, ref labelRow, ref labelCol2, ref labelRow2, ref labelSheet);

                zifbgrow = 0;
                // Writes the running numbers 1, 2, 3… while rows remain and blanks the leftover
                // cells.
                for (var i = index; i < allindex; i++)
                {
                    for (int r = labelRow; r <= labelRow2; r++)
                    {
                        for (int c = labelCol; c <= labelCol2; c++)
                        {
                            if (itemList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, (zifbgrow + 1).ToString());
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            // The Row and Col that IsMergeRange returns replace r and c, and the
                            // loop increments continue from there. This is how a merged block is
                            // written once and consumes a single row value.
                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }

                labelCol = 0;
                labelRow = 0;
                labelCol2 = 0;
                labelRow2 = 0;
                labelSheet = 0;
                // Sub-division name column: ZiName is the Fbfx name of the CheckList node's
                // parent.
                projectInfoCell.GetAreaVar("子分部工程名称[]", ref labelCol, ref labelRow, ref labelCol2, ref labelRow2, ref labelSheet);
                zifbgrow = 0;
                for (var i = index; i < allindex; i++)
                {
                    for (int r = labelRow; r <= labelRow2; r++)
                    {
                        for (int c = labelCol; c <= labelCol2; c++)
                        {
                            if (itemList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, itemList[zifbgrow].ZiName);
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }

                labelCol = 0;
                labelRow = 0;
                labelCol2 = 0;
                labelRow2 = 0;
                labelSheet = 0;
                // Sub-item name column: XiangName is the Fbfx name of the CheckList node itself.
                projectInfoCell.GetAreaVar("分项工程名称[]", ref labelCol, ref labelRow, ref labelCol2, ref labelRow2, ref labelSheet);
                zifbgrow = 0;
                for (var i = index; i < allindex; i++)
                {
                    for (int r = labelRow; r <= labelRow2; r++)
                    {
                        for (int c = labelCol; c <= labelCol2; c++)
                        {
                            if (itemList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, itemList[zifbgrow].XiangName);
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }

                #region 检验批数量 

                labelCol = 0;
                labelRow = 0;
                labelCol2 = 0;
                labelRow2 = 0;
                labelSheet = 0;
                // In Item rows, JianNum holds the number of Zip nodes below each CheckList, as
                // counted by CountALLChild.
                projectInfoCell.GetAreaVar("检验批数量[]", ref labelCol, ref labelRow, ref labelCol2, ref labelRow2, ref labelSheet);

                zifbgrow = 0;
                for (var i = index; i < allindex; i++)
                {
                    for (int r = labelRow; r <= labelRow2; r++)
                    {
                        for (int c = labelCol; c <= labelCol2; c++)
                        {
                            if (itemList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, itemList[zifbgrow].JianNum);
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }
                #endregion
                labelCol = 0;
                labelRow = 0;
                labelCol2 = 0;
                labelRow2 = 0;
                labelSheet = 0;
                // Result is "合格" for every row that LoadChildNewNodeData builds.
                projectInfoCell.GetAreaVar("施工单位检查评定结果[]", ref labelCol, ref labelRow, ref labelCol2, ref labelRow2, ref labelSheet);

                zifbgrow = 0;
                for (var i = index; i < allindex; i++)
                {
                    for (int r = labelRow; r <= labelRow2; r++)
                    {
                        for (int c = labelCol; c <= labelCol2; c++)
                        {
                            if (itemList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, itemList[zifbgrow].Result);
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }

                labelCol = 0;
                labelRow = 0;
                labelCol2 = 0;
                labelRow2 = 0;
                labelSheet = 0;
                // Only this area is checked for existence. HegeLv is the averaged 合格率 text from
                // SearchXiangHegeLv, or empty.
                if (projectInfoCell.GetAreaVar("合格率[]", ref labelCol, ref labelRow, ref labelCol2, ref labelRow2, ref labelSheet))
                {
                    zifbgrow = 0;
                    for (var i = index; i < allindex; i++)
                    {
                        for (int r = labelRow; r <= labelRow2; r++)
                        {
                            for (int c = labelCol; c <= labelCol2; c++)
                            {
                                if (itemList.Count > zifbgrow)
                                {
                                    projectInfoCell.SetCellString(c, r, i, itemList[zifbgrow].HegeLv);
                                }
                                else
                                {
                                    projectInfoCell.SetCellString(c, r, i, "");
                                }
                                zifbgrow++;

                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }

                #endregion
            }
            else
            {
                // The XiangItem branch follows the same traversal scheme. Its start and end values
                // are named row1/col1/endRow1/endCol1 but are used in the same column-first order
                // as above.
                var isUse = false;
                int row1 = 0;
                int col1 = 0;
                int endRow1 = 0;
                int endCol1 = 0;
                int nSheet1 = 0;

                // Row numbering restarts at 1 on the first data sheet and continues across sheets.
                projectInfoCell.GetAreaVar("序号[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1);
                zifbgrow = 0;
                for (var i = index; i < allindex; i++)
                {
                    for (int r = col1; r <= endCol1; r++)
                    {
                        for (int c = row1; c <= endRow1; c++)
                        {
                            if (xiangList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, (zifbgrow + 1).ToString());
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }

                row1 = 0;
                col1 = 0;
                endRow1 = 0;
                endCol1 = 0;
                nSheet1 = 0;

                // isUse records whether the template has its own name column, which decides below
                // whether the name is folded into the 部位/区段 text.
                isUse = projectInfoCell.GetAreaVar("检验批名称[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1);
                zifbgrow = 0;
                if (isUse)
                {
                    for (var i = index; i < allindex; i++)
                    {
                        for (int r = col1; r <= endCol1; r++)
                        {
                            for (int c = row1; c <= endRow1; c++)
                            {
                                if (xiangList.Count > zifbgrow)
                                {
                                    projectInfoCell.SetCellString(c, r, i, xiangList[zifbgrow].JianName);
                                }
                                else
                                {
                                    projectInfoCell.SetCellString(c, r, i, "");
                                }
                                zifbgrow++;

                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }

                row1 = 0;
                col1 = 0;
                endRow1 = 0;
                endCol1 = 0;
                nSheet1 = 0;

                // Writes the capacity read from each child's 检验批容量 cell. EditCapacity later reads
                // this same area back.
                projectInfoCell.GetAreaVar("检验批容量[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1);
                zifbgrow = 0;
                for (var i = index; i < allindex; i++)
                {
                    for (int r = col1; r <= endCol1; r++)
                    {
                        for (int c = row1; c <= endRow1; c++)
                        {
                            if (xiangList.Count > zifbgrow)
                            {
                                projectInfoCell.SetCellString(c, r, i, xiangList[zifbgrow].JianNum);
                            }
                            else
                            {
                                projectInfoCell.SetCellString(c, r, i, "");
                            }
                            zifbgrow++;

                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }

                row1 = 0;
                col1 = 0;
                endRow1 = 0;
                endCol1 = 0;
                nSheet1 = 0;
                // When there is no separate name column and the node's first direct child is of
                // type Child, each entry shows "location(name)". For example, BuOrQu "一层" and
                // JianName "模板" give "一层(模板)". Otherwise only BuOrQu is written.
                if (projectInfoCell.GetAreaVar("部位/区段[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1))
                {
                    // Only the first child's type is checked, and the outcome applies to every
                    // row.
                    var childchildInfos = this.GetChildInfos(projectInfo.Id);
                    var isCollection = false;
                    if (CollectionUtils.HasLength(childchildInfos))
                    {
                        var childpro = childchildInfos[0];
                        isCollection = childpro.Type == InfoType.Child;
                    }

                    zifbgrow = 0;
                    for (var i = index; i < allindex; i++)
                    {
                        for (int r = col1; r <= endCol1; r++)
                        {
                            for (int c = row1; c <= endRow1; c++)
                            {
                                if (xiangList.Count > zifbgrow)
                                {
                                    string value;
                                    // When isUse is true the name already has its own column, so
                                    // only the location is written.
                                    if (!isUse)
                                    {
                                        if (isCollection)
                                        {
                                            value = string.Format("{0}({1})", xiangList[zifbgrow].BuOrQu, xiangList[zifbgrow].JianName);
                                        }
                                        else
                                        {
                                            value = xiangList[zifbgrow].BuOrQu;
                                        }
                                    }
                                    else
                                    {
                                        value = xiangList[zifbgrow].BuOrQu;
                                    }

                                    projectInfoCell.SetCellString(c, r, i, value);
                                }
                                else
                                {
                                    projectInfoCell.SetCellString(c, r, i, "");
                                }
                                zifbgrow++;

                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }

                row1 = 0;
                col1 = 0;
                endRow1 = 0;
                endCol1 = 0;
                nSheet1 = 0;
                // Both 施工单位检查结果 and 施工单位检查评定结果 receive the same Result value, whichever of the two
                // the template defines.
                if (projectInfoCell.GetAreaVar("施工单位检查结果[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1))
                {
                    zifbgrow = 0;
                    for (var i = index; i < allindex; i++)
                    {
                        for (int r = col1; r <= endCol1; r++)
                        {
                            for (int c = row1; c <= endRow1; c++)
                            {
                                if (xiangList.Count > zifbgrow)
                                {
                                    projectInfoCell.SetCellString(c, r, i, xiangList[zifbgrow].Result);
                                }
                                else
                                {
                                    projectInfoCell.SetCellString(c, r, i, "");
                                }
                                zifbgrow++;

                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }

                row1 = 0;
                col1 = 0;
                endRow1 = 0;
                endCol1 = 0;
                nSheet1 = 0;
                if (projectInfoCell.GetAreaVar("施工单位检查评定结果[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1))
                {
                    zifbgrow = 0;
                    for (var i = index; i < allindex; i++)
                    {
                        for (int r = col1; r <= endCol1; r++)
                        {
                            for (int c = row1; c <= endRow1; c++)
                            {
                                if (xiangList.Count > zifbgrow)
                                {
                                    projectInfoCell.SetCellString(c, r, i, xiangList[zifbgrow].Result);
                                }
                                else
                                {
                                    projectInfoCell.SetCellString(c, r, i, "");
                                }
                                zifbgrow++;

                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }


                row1 = 0;
                col1 = 0;
                endRow1 = 0;
                endCol1 = 0;
                nSheet1 = 0;
                // Here HegeLv is the child's 平均合格率 cell text as read by SearchHegeLv.
                if (projectInfoCell.GetAreaVar("合格率[]", ref row1, ref col1, ref endRow1, ref endCol1, ref nSheet1))
                {
                    zifbgrow = 0;
                    for (var i = index; i < allindex; i++)
                    {
                        for (int r = col1; r <= endCol1; r++)
                        {
                            for (int c = row1; c <= endRow1; c++)
                            {
                                if (xiangList.Count > zifbgrow)
                                {
                                    projectInfoCell.SetCellString(c, r, i, xiangList[zifbgrow].HegeLv);
                                }
                                else
                                {
                                    projectInfoCell.SetCellString(c, r, i, "");
                                }
                                zifbgrow++;

                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Returns the direct children of parentId from the in-memory project list. ParentId is
        /// matched case-insensitively, and a null ParentId is treated as empty. It returns null
        /// when no list is loaded, so the recursive callers fall back to an empty list.
        /// </summary>
        private List<ProjectInfo> GetChildInfos(string parentId)
        {
            if (AppContext.CurrentProjectInfos == null)
            {
                return null;
            }
            return AppContext.CurrentProjectInfos.FindAll(m => string.Equals(m.ParentId ?? string.Empty, parentId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Parses the text id with ConvertUtils.IntParse, defaulting to 0, so unparseable text
        /// becomes id 0 and yields null.
        /// </summary>
        private Fbfx GetFbfx(string jianNo)
        {
            return this.GetFbfx(ConvertUtils.IntParse(jianNo, 0));
        }

        /// <summary>
        /// Resolves an Fbfx through the per-instance cache and falls back to
        /// AppComponent.SystemQueries. Id 0 means "no entry" and returns null without a query.
        /// </summary>
        private Fbfx GetFbfx(long jianNo)
        {
            var id = jianNo;
            if (id == 0) return null;
            if (this._fbfxCache == null) this._fbfxCache = new Dictionary<long, Fbfx>();

            // Null results are never cached, so a repeated miss queries again.
            if (this._fbfxCache.ContainsKey(id)) return this._fbfxCache[id];
            var fbfx = AppComponent.SystemQueries.GetFbfx(Convert.ToInt32(id));
            if (fbfx != null)
            {
                this._fbfxCache.Add(id, fbfx);
            }
            return fbfx;
        }

        /// <summary>
        /// Builds a "top(second)" name from the Fbfx's ancestor chain. After reversing, ["A","B",…]
        /// gives "A(B)", a single entry gives "A", and an empty chain or an unresolved id gives
        /// null.
        /// </summary>
        private string GetFbzfbName(string jianNo)
        {
            var fbfx = this.GetFbfx(jianNo);
            if (fbfx == null) return null;
            // GetParents walks upward through Pid lookups. Reversing puts the topmost entry first,
            // so Take(2) picks the two highest levels.
            var items = CollectionUtils.ToList(CollectionUtils.GetParents(fbfx, m => this.GetFbfx(m.Pid)));
            items.Reverse();
            var names = CollectionUtils.Mapping(CollectionUtils.Take(items, 2), m => m.Name);
            if (names.Count == 2)
            {
                return String.Format("{0}({1})", names[0], names[1]);
            }
            if (names.Count == 1)
            {
                return String.Format("{0}", names[0]);
            }
            return null;
        }

        /// <summary>
        /// Walks parentNode's descendants depth-first, adding a node's own row before its
        /// children's. This is the order in which the sheets are filled and on which EditCapacity
        /// relies. Rows are appended to the passed lists in place.
        /// </summary>
        private void LoadChildNewNodeData(ProjectInfo selectProjectInfo, ProjectInfo parentNode, ref int ziNum,
            ref List<Item> ItemList, ref List<XiangItem> XiangItemList)
        {
            // A null node ends the recursion, and so does an empty child list.
            if (parentNode == null) return;
            // normalName is the parent's Fbfx name and becomes the ZiName of every Item built for
            // its children.
            var normalName = this.GetFbfx(parentNode.JianNo)?.Name ?? String.Empty;
            var childchildInfos = this.GetChildInfos(parentNode.Id) ?? new List<ProjectInfo>();
            foreach (var childpro in childchildInfos)
            {
                var buweiName = this.GetFbfx(childpro.JianNo)?.Name ?? String.Empty;
                // For a CheckList selection, each Zip descendant at any depth yields one
                // XiangItem. Its document is opened hidden to read capacity and average pass rate,
                // and JianBu becomes the location text.
                if (selectProjectInfo.Type == InfoType.CheckList)
                {
                    var type = childpro.Type;
                    if (type == InfoType.Zip)
                    {
                        // The hidden cell is disposed at the end of the using block, after both
                        // values have been read.
                        using (var cell = AppContext.CreateHideCellInMainThread(childpro.Content))
                        {
                            XiangItemList.Add(new XiangItem("0", buweiName, this.SearchJianRL(cell), childpro.JianBu, "合格", this.SearchHegeLv(cell), childpro));
                        }
                    }
                }
                else if (selectProjectInfo.Type == InfoType.Project || selectProjectInfo.Type == InfoType.SubProject)
                {
                    // For a Project or SubProject selection, each CheckList descendant yields one
                    // Item, holding the count of Zip nodes below it and the average of its 合格率
                    // area.
                    var type = childpro.Type;
                    if (type == InfoType.CheckList)
                    {
                        using (var cell = AppContext.CreateHideCellInMainThread(childpro.Content))
                        {
                            ItemList.Add(new Item("0", normalName, buweiName, this.CountALLChild(childpro, 0).ToString(),
                                "合格", this.SearchXiangHegeLv(cell), childpro));
                        }
                    }
                }
                // Recurses into every child whatever its type, so matching nodes nested under
                // other types are still found.
                this.LoadChildNewNodeData(selectProjectInfo, childpro, ref ziNum, ref ItemList, ref XiangItemList);

                // Counted after the recursion, so nested SubProjects at any depth each add 1.
                if (childpro.Type == InfoType.SubProject)
                {
                    ziNum++;
                }
            }
        }

        /// <summary>
        /// Reads the 检验批容量 cell variable of a child document and returns "" when the variable is
        /// absent.
        /// </summary>
        private string SearchJianRL(AxCell projectInfoCell)
        {
            var which = 0;
            int row = 0, col = 0;
            if (projectInfoCell.GetCellVar("检验批容量[]", ref which, ref row, ref col))//找到检验批容量
            {
                var value = projectInfoCell.GetCellString(which, row, col);
                return value;
            }
            return "";
        }
        /// <summary>
        /// Does the same lookup for 平均合格率, returning "" when the variable is absent.
        /// </summary>
        private string SearchHegeLv(AxCell projectInfoCell)
        {
            var which = 0;
            int row = 0, col = 0;
            if (projectInfoCell.GetCellVar("平均合格率[]", ref which, ref row, ref col))//找到平均合格率
            {
                var value = projectInfoCell.GetCellString(which, row, col);
                return value;
            }
            return "";
        }

        /// <summary>
        /// Averages every numeric value in the 合格率 area across all sheets of the document, starting
        /// at sheet 0, rounds to three decimals and appends "%". For example, cells 100, 95 and a
        /// blank give (100+95)/2 = 97.5, so the result is "97.5%". It returns "" when the area is
        /// missing or no cell parses.
        /// </summary>
        private string SearchXiangHegeLv(AxCell projectInfoCell)
        {
            var which = 0;
            int row = 0;
            int row2 = 0, col2 = 0;
            int nthSheet = 0;

            // The out values are used like the other areas: start column (which), start row, end
            // column (col2), end row.
            if (projectInfoCell.GetAreaVar("合格率[]", ref which, ref row, ref col2, ref row2, ref nthSheet)) //合格率的位置信息
            {
                var sheetSum = projectInfoCell.GetTotalSheets();
                double hegelv = 0;
                int count = 0;
                for (int i = 0; i < sheetSum; i++)
                {
                    for (int r = row; r <= row2; r++)
                    {
                        for (int c = which; c <= col2; c++)
                        {
                            // Each cell's text goes through StringNumberSum before
                            // double.TryParse, and text that still fails to parse is left out of
                            // the average.
                            var strcell = StringUtils.StringNumberSum(projectInfoCell.GetCellString(c, r, i));
                            if (double.TryParse(strcell, out double result))
                            {
                                hegelv += result;
                                count++;
                            }

                            // Uses the same merge skipping as the fill loops, so a merged block
                            // contributes once.
                            var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                            r = mergeRange.Row;
                            c = mergeRange.Col;
                        }
                    }
                }
                if (count != 0)
                {
                    hegelv = Math.Round(hegelv / count, 3);
                    return hegelv.ToString() + "%";
                }
            }

            return "";
        }

        /// <summary>
        /// Counts Zip nodes below parentNode, recursing through CheckList, Child, Longitudinal, Zip
        /// and SubProject children. Children of any other type, and everything under them, are not
        /// counted. The running total is passed in and returned, so two Zip children, one holding
        /// another Zip, give 3.
        /// </summary>
        private int CountALLChild(ProjectInfo parentNode, int count)
        {
            var childchildInfos = this.GetChildInfos(parentNode.Id) ?? new List<ProjectInfo>();
            foreach (var childpro in childchildInfos)
            {
                if (childpro.Type == InfoType.CheckList || childpro.Type == InfoType.Child || childpro.Type == InfoType.Longitudinal)
                {
                    count = this.CountALLChild(childpro, count);
                }
                else if (childpro.Type == InfoType.Zip)
                {
                    count++;
                    count = this.CountALLChild(childpro, count);
                }
                else if (childpro.Type == InfoType.SubProject)
                {
                    count = this.CountALLChild(childpro, count);
                }
            }
            return count;
        }

        /// <summary>
        /// 按统计表中的检验批容量回写各检验批.
        /// 后台只修改内存.
        /// </summary>
        /// <param name="projectInfo"></param>
        public void EditCapacity(ProjectInfo projectInfo)
        {
            // Only CheckList nodes are accepted.
            if (projectInfo.Type != InfoType.CheckList)
            {
                throw new BizException("请选择项");
            }
            // Requires that the last filled collection was built for this very ProjectInfo
            // instance (reference comparison), because _xiangItemList holds that run's rows.
            if (_lastCollectionProjectInfo == null || projectInfo != _lastCollectionProjectInfo)
            {
                throw new BizException("必须先统计该表页才能执行替换");
            }


            // Capacities are read from the sheets of the node's stored Content.
            using (var projectInfoCell = AppContext.CreateHideCellInMainThread(projectInfo.Content))
            {
                var row = 0;
                var col = 0;
                var areaCol2 = 0;
                var areaRow2 = 0;
                int sheet = 0;
                var sheetSum = projectInfoCell.GetTotalSheets();
                //检验批容量
                if (projectInfoCell.GetAreaVar("检验批容量[]", ref row, ref col, ref areaCol2, ref areaRow2, ref sheet))
                {
                    // zifbgrow counts logical cells across all table sheets in reading order. That order
                    // matches the order in which LoadChildNewNodeData appended the XiangItems, so
                    // cell N maps to _xiangItemList[N].
                    var zifbgrow = 0;
                    // Skips the 报验单 cover sheet, starting at the same first data sheet that the
                    // fill used.
                    for (int i = projectInfoCell.GetSheetLabel(0) == "报验单" ? 1 : 0; i < sheetSum; i++)
                    {
                        for (int r = col; r <= areaRow2; r++)
                        {
                            for (int c = row; c <= areaCol2; c++)
                            {
                                // Cells beyond the row list are skipped but still advance
                                // zifbgrow.
                                if (_xiangItemList != null && _xiangItemList.Count > zifbgrow)
                                {
                                    // The list entry is updated even when the child document has
                                    // no 检验批容量 variable.
                                    _xiangItemList[zifbgrow].JianNum = projectInfoCell.GetCellString(c, r, i);
                                    var which = 0;
                                    var whichRow = 0;
                                    var whichCol = 0;

                                    //直接读取容量
                                    using (var cell = AppContext.CreateHideCellInMainThread(_xiangItemList[zifbgrow].PathNode.Content))
                                    {
                                        // Here GetCellVar returns column, row and sheet, in the
                                        // order that SetCellString below uses them.
                                        if (cell.GetCellVar("检验批容量[]", ref whichCol, ref whichRow, ref which))
                                        {
                                            cell.SetCellString(whichCol, whichRow, which, _xiangItemList[zifbgrow].JianNum);
                                            // The sheet is made current before MoveToCell, which
                                            // takes only a column and a row.
                                            cell.SetCurSheet(which);
                                            cell.MoveToCell(whichCol, whichRow); //强制重新计算区域值
                                            // After the new capacity is in place, regenerates the
                                            // child's contents with the app's random-fill
                                            // settings, limited to cells that already hold values
                                            // (HasValueCells).
                                            CellCore.RefreshCellContentByRandom(
                                                cell,
                                                AppContext.AppSetting.AutoFillRandom,
                                                AppContext.AppSetting.RandomPassPercent,
                                                AppSettingInfo.RandomFillingRangeType.HasValueCells,
                                                AppContext.AppSetting.RandomLess2DecimalDigits,
                                                AppContext.AppSetting.RandomDecimalDigits);

                                            // The modified document is serialised back into the
                                            // child node and passed to AppContext's in-memory
                                            // project list.
                                            _xiangItemList[zifbgrow].PathNode.Content = CellUtils.GetContent(cell);
                                            AppContext.UpdateCurrentProjectInfo(_xiangItemList[zifbgrow].PathNode.Id, _xiangItemList[zifbgrow].PathNode.Content);
                                        }
                                    }
                                }
                                // Advances once per logical cell, with a merged block counting
                                // once, so the Nth cell maps to the Nth row.
                                zifbgrow++;
                                var mergeRange = CellUtils.IsMergeRange(projectInfoCell, i, c, r);
                                r = mergeRange.Row;
                                c = mergeRange.Col;
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 删除首个表页(有报验单时为前两个表页)之后的其余表页.
        /// </summary>
        /// <param name="cell"></param>
        private void RemoveOtherCollectSheet(AxCell cell)
        {
            // Keeps the template sheet, plus the 报验单 cover when sheet 0 carries that label.
            var startSheetIndex = 1;
            if (cell.GetSheetLabel(0) == "报验单")
            {
                startSheetIndex = 2;
            }

            // Deletes from the last sheet backwards, so the indices of the remaining sheets never
            // shift, and each deletion also drops that sheet's cell variables. With 5 sheets and a
            // cover, sheets 4, 3 and 2 are removed and 2 remain.
            while (true)
            {
                var nowSheetIndex = cell.GetTotalSheets() - 1;
                if (nowSheetIndex < startSheetIndex)
                    break;

                CellCore.DeleteSheetAndVar(cell, nowSheetIndex);
            }
        }

        /// <summary>
        /// Rebuilds the collection of projectInfo on a hidden cell made from its content and
        /// returns the serialised result.
        /// </summary>
        public byte[] Collection(ProjectInfo projectInfo)
        {
            using (var cell = AppContext.CreateHideCellInMainThread(projectInfo.Content))
            {
                // Removing earlier output first means the sheet count below starts from the
                // template alone, so repeated runs do not pile up sheets.
                RemoveOtherCollectSheet(cell);
                NewTotalCellChild(projectInfo, cell);
                return CellUtils.GetContent(cell);
            }
        }

        /// <summary>
        /// A row of a project-level summary, one per CheckList descendant. It holds the parent
        /// name, the node's own name, the Zip count, the fixed result, the averaged pass rate and
        /// the source node.
        /// </summary>
        private class Item
        {
            /// <summary>
            /// NO is set to "0" where this class builds rows and is not written to any sheet.
            /// </summary>
            public Item(string No, string ziName, string xiangName, string jianNum, string result, string hegeLv, ProjectInfo pathNode)
            {
                NO = No;
                ZiName = ziName;
                XiangName = xiangName;
                JianNum = jianNum;
                Result = result;
                PathNode = pathNode;
                HegeLv = hegeLv;
            }

            public string NO { get; set; }

            public string ZiName { get; set; }

            public string XiangName { get; set; }

            public string JianNum { get; set; }

            public string Result { get; set; }

            public ProjectInfo PathNode { get; set; }

            public string HegeLv { get; set; }
        }

        /// <summary>
        /// A row of a checklist-level summary, one per Zip descendant. PathNode is the node whose
        /// Content EditCapacity rewrites.
        /// </summary>
        private class XiangItem
        {
            /// <summary>
            /// The constructor takes jianNum before buOrQu, the reverse of the order in which the
            /// properties are assigned.
            /// </summary>
            public XiangItem(string No, string jianName, string jianNum, string buOrQu, string result, string hegeLv, ProjectInfo pathNode)
            {
                NO = No;
                JianName = jianName;
                BuOrQu = buOrQu;
                JianNum = jianNum;
                Result = result;
                PathNode = pathNode;
                HegeLv = hegeLv;
            }

            public string NO { get; set; }

            public string JianName { get; set; }

            public string BuOrQu { get; set; }

            public string JianNum { get; set; }

            public string Result { get; set; }

            public string HegeLv { get; set; }

            public ProjectInfo PathNode { get; set; }
        }
    }
}
