/*
 * Turns a project's inspection-info spreadsheet into a filled original-record spreadsheet and
 * returns it as bytes. BuildCurrentInfoOrginalRecord opens the project content in a hidden cell
 * and gathers one YanShouItem per check item, with all 主控项目 items first and then all 一般项目 items.
 * It then loads the template into a second hidden cell and passes both cells to one of two
 * fillers, chosen by template id. Each filler grows the template to enough sheets by copying sheet
 * 0, stamps page numbers and the batch name and number from the parent Fbfx record, then walks
 * named template areas sheet by sheet. In those areas it writes each selected item's name, number,
 * sampled parts and, when AppSetting.AutoFillRandom is on, generated results, with GetRandomList
 * and GetRandomYanShouList supplying the random values. Every walk uses the same item order, so
 * the areas line up item by item.
 */
using NY.Common.Utils;
using FENSATRA.Api.Sync;
using FENSATRA.App.FromUtil;
using FENSATRA.App.Models;
using FENSATRA.App.Utils;
using FENSATRA.Contract.Entites.Project;
using FENSATRA.Contract.IApp;
using FENSATRA.Contract.IDao;
using FENSATRA.Contract.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using FENSATRA.Contract.Utils;
using NY.Cell;
using NY.Cell.Models;
using FENSATRA.Contract.Entites.System;

namespace FENSATRA.App.Business
{
    /// <summary>
    /// Holds only static members; the two hidden cells created by the entry method are passed down
    /// to the fillers and are disposed by its using blocks once the filler has returned its bytes.
    /// </summary>
    class ProjectOriginalRecord
    {
        /// <summary>
        /// partNames is the pool that sampled positions are drawn from, and
        /// originalRecordTemplateCell holds the template bytes; the returned bytes are the filled
        /// template, not the project content.
        /// </summary>
        public static byte[] BuildCurrentInfoOrginalRecord(ProjectInfo projectInfo, string originalRecordTemplateId, byte[] originalRecordTemplateCell, string[] partNames)
        {
            // The project cell must stay open until the filler returns, because both fillers read
            // the marker cell for the batch number from it.
            using (var projectInfoCell = AppContext.CreateHideCellInMainThread(projectInfo.Content))
            {
                // Items are appended in the order the two passes below find them; every later fill
                // loop walks this list in order, so changing the order shifts names, numbers and
                // parts in the output.
                List<YanShouItem> itemList = new List<YanShouItem>();
                int allVarCount = projectInfoCell.GetVarCount();
                // The first pass keeps only entries whose bracketed type equals this value, so all
                // of these items come before those of the second pass.
                string selectedType = "主控项目";
                for (int i = 0; i < allVarCount; i++)
                {
                    string varName = "";
                    int varType = 0;

                    // EnumVar fills the name and type for index i; when it returns false the index
                    // is skipped.
                    if (projectInfoCell.EnumVar(i, ref varName, ref varType))//枚举变量名称  
                    {
                        // Only type 2 variables are treated as check-item entries; their names
                        // take the form name[type], and the bracket text picks the pass. For
                        // example an entry X[主控项目] yields name X and type 主控项目.
                        if (2 == varType)
                        {
                            int sheet = 0;
                            int col = 0;
                            int row = 0;

                            string selectType = varName.Substring(varName.IndexOf("[") + 1, varName.IndexOf("]") - varName.IndexOf("[") - 1);
                            string name = varName.Substring(0, varName.IndexOf("["));
                            if (selectType == selectedType)
                            {
                                // The sample count is the text of the companion variable
                                // 实际抽样数量[name]; it becomes the item's Count and may be a number or
                                // text such as 全.
                                projectInfoCell.GetCellVar("实际抽样数量[" + name + "]", ref sheet, ref col, ref row);
                                string count = projectInfoCell.GetCellString(sheet, col, row);
                                // -1 marks an unknown pass count; GetRandomYanShouList then
                                // returns blank entries instead of values.
                                int hegecount = -1;

                                // The pass count is parsed by GetHegeNum from the text of the
                                // companion 检查记录[name] cell.
                                if (projectInfoCell.GetCellVar("检查记录[" + name + "]", ref sheet, ref col, ref row))
                                {
                                    hegecount = GetHegeNum(projectInfoCell.GetCellString(sheet, col, row));
                                }
                                else
                                {
                                    CellPosition p = CellUtils.IsMergeRange(projectInfoCell, row, sheet, col);
                                    sheet = p.Col + 1;
                                    hegecount = GetHegeNum(projectInfoCell.GetCellString(sheet, col, row));
                                }
                                string number = "";
                                string randomNum = "";
                                // The item's own cell carries a link model whose No and RandomNum
                                // give the recorded number and the tolerance string; null or empty
                                // values leave both as empty strings.
                                if (projectInfoCell.GetCellVar(varName, ref sheet, ref col, ref row))
                                {
                                    //单元格关联录入的编号序列
                                    CellLinkModel link = CellCore.GetCellLinkModel(projectInfoCell, sheet, col, row);
                                    if (link != null)
                                    {
                                        if (link.No != null && link.No != "")
                                        {
                                            number = link.No;
                                        }
                                        if (link.RandomNum != null && link.RandomNum != "")
                                        {
                                            randomNum = link.RandomNum;
                                        }
                                    }
                                }
                                // An item counts as selected unless its count is blank after
                                // trimming the end or exactly 0; unselected items stay in the
                                // list, and every fill loop skips them without using a cell.
                                if (count.TrimEnd() == "" || count == "0")
                                    itemList.Add(new YanShouItem(false, selectedType, name, count, number, hegecount, randomNum));
                                else
                                    itemList.Add(new YanShouItem(true, selectedType, name, count, number, hegecount, randomNum));
                            }
                        }
                    }
                }

                // The second pass reads 一般项目 entries the same way and appends them after the first
                // group.
                selectedType = "一般项目";
                for (int i = 0; i < allVarCount; i++)
                {
                    string varName = "";
                    int varType = 0;

                    if (projectInfoCell.EnumVar(i, ref varName, ref varType))//枚举变量名称  
                    {
                        if (2 == varType)
                        {
                            int sheet = 0;
                            int col = 0;
                            int row = 0;

                            string selectType = varName.Substring(varName.IndexOf("[") + 1, varName.IndexOf("]") - varName.IndexOf("[") - 1);
                            string name = varName.Substring(0, varName.IndexOf("["));
                            if (selectType == selectedType)
                            {
                                projectInfoCell.GetCellVar("实际抽样数量[" + name + "]", ref sheet, ref col, ref row);
                                string count = projectInfoCell.GetCellString(sheet, col, row);
                                int hegecount = -1;

                                if (projectInfoCell.GetCellVar("检查记录[" + name + "]", ref sheet, ref col, ref row))
                                {
                                    hegecount = GetHegeNum(projectInfoCell.GetCellString(sheet, col, row));
                                }
                                else
                                {
                                    CellPosition p = CellUtils.IsMergeRange(projectInfoCell, row, sheet, col);
                                    sheet = p.Col + 1;
                                    hegecount = GetHegeNum(projectInfoCell.GetCellString(sheet, col, row));
                                }
                                string number = "";
                                string randomNum = "";
                                if (projectInfoCell.GetCellVar(varName, ref sheet, ref col, ref row))
                                {
                                    //单元格关联录入的编号序列
                                    CellLinkModel link = CellCore.GetCellLinkModel(projectInfoCell, sheet, col, row);
                                    if (link != null)
                                    {
                                        if (link.No != null && link.No != "")
                                        {
                                            number = link.No;
                                        }
                                        if (link.RandomNum != null && link.RandomNum != "")
                                        {
                                            randomNum = link.RandomNum;
                                        }
                                    }
                                }
                                if (count.TrimEnd() == "" || count == "0")
                                    itemList.Add(new YanShouItem(false, selectedType, name, count, number, hegecount, randomNum));
                                else
                                    itemList.Add(new YanShouItem(true, selectedType, name, count, number, hegecount, randomNum));
                            }
                        }
                    }
                }  
                // The template is opened in its own hidden cell so the project cell stays readable
                // while the template is filled.
                using (var Cell1 = AppContext.CreateHideCellInMainThread())
                {
                    Cell1.ReadFromBuffer(originalRecordTemplateCell);//打开模板文件
                    Cell1.ShowSideLabel(0, Cell1.GetCurSheet());//显示侧标栏
                    Cell1.ShowTopLabel(0, Cell1.GetCurSheet());//显示顶标栏
                    // Template id YSJL2 selects the layout with six numbered part and result
                    // groups per sheet; any other id uses the single-area layout of CreateOrigin.
                    if (originalRecordTemplateId == "YSJL2")
                    {
                        return CreateOriginInYuanSheetL(Cell1, projectInfoCell, itemList,partNames, projectInfo);
                    }
                    else
                    {
                        return CreateOrigin(Cell1, projectInfoCell, itemList, partNames, projectInfo.JianNo);
                    }
                }
            }
        }
        /// <summary>
        /// 参数1：选中的验收项目的编号和检查记录等信息集合（顺序和模板一致）
        /// 参数2：选中的验收项目验收部位，一条验收路径 只有一个验收部位
        /// 参数3：原始记录表模板
        /// </summary>
        private static byte[] CreateOrigin(AxCELL50Lib.AxCell Cell1, AxCELL50Lib.AxCell projectInfoCell, List<YanShouItem> itemList, string[] selectAcceptPathList, string jianNO)
        {
            // Fills the single-area template with one cell per sample: an item with count n takes
            // n consecutive cells in the 验收项目, 编号, 验收部位 and 验收情况记录 areas, and an item with a
            // non-numeric count takes one. jianNO is parsed to an integer id, 0 when not numeric,
            // to look up the parent Fbfx record.
            int sheets = Cell1.GetTotalSheets();

            // This runs before sheet 0 is copied, so whatever it sets on sheet 0 is carried into
            // every copied sheet.
            CellCore.RefreshProjectCellContentByLink(Cell1, true);
            //选中的项目数
            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int areaSheet = 0;
            int perPageCount = 0;
            //变量数量
            if (Cell1.GetAreaVar("编号[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet))
            {
                for (int i = startRow; i <= endRow; i++)
                {
                    for (int j = startCol; j <= endCol; j++)
                    {
                        perPageCount++;
                        CellPosition p = CellUtils.IsMergeRange(Cell1, areaSheet, j, i);
                        i = p.Row;
                        j = p.Col;
                    }
                }
            }
            else
                perPageCount = 10;

            //总共选举项目数 除以单页内项目数 如果超过了原模板 则复制模板
            int count = 0;
            // Total cells needed: a numeric Count adds its value, and any other selected count,
            // such as 全, adds one. For example counts 3, 全 and 12 give 16.
            foreach (var v in itemList)
            {
                if (v.Select)
                {
                    int num;
                    if (int.TryParse(v.Count, out num))
                    {
                        count += num;
                    }
                    else
                    {
                        count++;
                    }
                }
            }

            // Extra sheets = ceil(count / perPageCount) − 1. With 10 per page, 25 gives 2 extra (3
            // sheets), 20 gives 1 extra, and 0 gives −1, so nothing is inserted.
            int newCount = count / perPageCount;
            if (count % perPageCount == 0)
            {
                newCount--;
            }
            //按需从模板拷贝
            if (newCount > 0)
            {
                // New sheets are inserted after sheet 0, and each becomes a copy of sheet 0
                // including its cell variable models, so the named areas used below sit at the
                // same positions on every sheet.
                Cell1.InsertSheet(1, newCount);
                sheets = Cell1.GetTotalSheets();
                for (int i = 1; i < sheets; i++)
                {
                    Cell1.CopySheet(i, 0);
                    CellCore.CopyCellVarModel(Cell1, i, 0);
                }
            }

            Cell1.SetCurSheet(0);
            //添加页数和页码替换
            int totalCol = 0;
            int totalRow = 0;

            int pageCol = 0;
            int pageRow = 0;
            int pageSheet = 0;

            // The page-count and page-number positions are read once from the template variables
            // and reused for every sheet index below.
            Cell1.GetCellVar("总共页[]", ref totalCol, ref totalRow, ref pageSheet);
            Cell1.GetCellVar("第几页[]", ref pageCol, ref pageRow, ref pageSheet);

            // Every sheet gets the total sheet count and its own one-based number, e.g. three
            // sheets get 1/3, 2/3 and 3/3.
            for (int i = 0; i < sheets; i++)
            {
                Cell1.SetCellString(totalCol, totalRow, i, sheets.ToString());
                Cell1.SetCellString(pageCol, pageRow, i, (i + 1).ToString());
            }

            //添加验收项目
            Cell1.GetAreaVar("验收项目[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            // currentItemIndex points past the last item placed, and skipCount holds how many more
            // cells repeat it; both persist across rows and sheets, so an item's run can continue
            // onto the next sheet.
            int currentItemIndex = 0;
            int skipCount = 0;
            for (int cellSheet = 0; cellSheet < sheets; cellSheet++)
            {
                for (int cellCol = startRow; cellCol <= endRow; cellCol++)
                {
                    for (int cellRow = startCol; cellRow <= endCol; cellRow++)
                    {
                        // While a run is open, the previous item (index − 1) is repeated. Example:
                        // counts 3, one unselected, then 全 fill cells A, A, A, C, and the
                        // remaining cells keep their template content.
                        if (skipCount > 0)
                        {
                            Cell1.SetCellString(cellRow, cellCol, cellSheet, itemList[currentItemIndex - 1].Name);
                            skipCount--;
                        }
                        else
                        {
                            // Unselected items are passed over without using a cell; once the list
                            // is exhausted, the remaining cells are left as the template has them.
                            while ((itemList.Count > currentItemIndex) && (!itemList[currentItemIndex].Select))
                                currentItemIndex++;
                            if ((itemList.Count > currentItemIndex) && (itemList[currentItemIndex].Select))
                            {
                                Cell1.SetCellString(cellRow, cellCol, cellSheet, itemList[currentItemIndex].Name);
                                int count1 = 0;
                                // A numeric count n > 0 opens a run of n − 1 more cells; a
                                // non-numeric count uses a single cell.
                                if (int.TryParse(itemList[currentItemIndex].Count, out count1))
                                {
                                    if (count1 > 0)
                                        skipCount = count1 - 1;
                                }
                                currentItemIndex++;
                            }
                        }

                        // A merged block is written once: the counters jump to the position
                        // IsMergeRange returns, so the next iteration starts after the block.
                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellRow, cellCol);
                        cellCol = p.Row;
                        cellRow = p.Col;
                    }
                }
            }
            // The 编号[] walk applies the same skip rules as the name walk, so each Number lands
            // beside the matching name.
            Cell1.GetAreaVar("编号[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            currentItemIndex = 0;
            skipCount = 0;
            for (int cellSheet = 0; cellSheet < sheets; cellSheet++)
            {
                for (int cellCol = startRow; cellCol <= endRow; cellCol++)
                {
                    for (int cellRow = startCol; cellRow <= endCol; cellRow++)
                    {
                        if (skipCount > 0)
                        {
                            Cell1.SetCellString(cellRow, cellCol, cellSheet, itemList[currentItemIndex - 1].Number);
                            skipCount--;
                        }
                        else
                        {
                            while ((itemList.Count > currentItemIndex) && (!itemList[currentItemIndex].Select))
                                currentItemIndex++;
                            if ((itemList.Count > currentItemIndex) && (itemList[currentItemIndex].Select))
                            {
                                Cell1.SetCellString(cellRow, cellCol, cellSheet, itemList[currentItemIndex].Number);
                                int count1 = 0;
                                if (int.TryParse(itemList[currentItemIndex].Count, out count1))
                                {
                                    if (count1 > 0)
                                        skipCount = count1 - 1;
                                }
                                currentItemIndex++;
                            }
                        }

                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellRow, cellCol);
                        cellCol = p.Row;
                        cellRow = p.Col;
                    }
                }
            }

             //部位信息
            int nameCol = 0;
            int nameRow = 0;
            int nameSheet = 0;
            int noCol = 0;
            int noRow = 0;
            int foundRow = 0;
            int foundSheet = 0;
            int foundCol = 0;

             // The batch name and number cells are located once and then written at the same
             // position on every sheet.
             Cell1.GetCellVar("检验批名称[]",ref nameCol, ref nameRow, ref nameSheet);
             Cell1.GetCellVar("检验批编号[]",ref noCol,ref noRow,ref nameSheet);
             // Searches the project cell for the first type-1 variable whose name splits into
             // three comma-separated integers and whose link model's SpecialSNote equals the
             // marker string; names not in that form are skipped.
             int varCount2 = projectInfoCell.GetVarCount();
             for (int i = 0; i < varCount2; i++)
             {
                 string varName1 = "";
                 int varType1 = 0;

                 if (projectInfoCell.EnumVar(i, ref varName1, ref varType1))//枚举变量名称  
                 {
                     if (1 == varType1)
                     {
                         string[] pos = varName1.Split(',');
                         int row = 0;
                         int sheet = 0;
                         int col = 0;
                         if (pos.Length == 3)
                         {
                             row = Convert.ToInt32(pos[0]);
                             sheet = Convert.ToInt32(pos[1]);
                             col = Convert.ToInt32(pos[2]);
                         }
                         else
                             continue;

                         CellLinkModel cellModel = CellCore.GetCellLinkModel(projectInfoCell, row, sheet, col);

                         if (cellModel.SpecialSNote != null && cellModel.SpecialSNote == "e40102")
                         {
                             foundRow = row;
                             foundSheet = sheet;
                             foundCol = col;
                             break;
                         }
                     }
                 }

                 // Zero in both foundRow and foundSheet is the not-found state, both for ending
                 // this scan and for the number written below.
                 if (foundRow != 0 || foundSheet != 0)
                 {
                     break;
                 }
             }

             // JianNo is parsed with a default of 0 to fetch the parent record; when none is
             // returned, the name and number cells keep their template text.
             Fbfx parentProject = AppComponent.SystemQueries.GetFbfx(NY.Common.Utils.ConvertUtils.IntParse(jianNO, 0));
             if (parentProject != null)
             {
                 for (int i = 0; i < sheets; i++)
                 {
                     Cell1.SetCellString(nameCol, nameRow, i, parentProject.Name + "检验批质量验收记录");
                     // The batch number is the parent's BelongNo followed by the marker cell's
                     // text when a marker was found, otherwise BelongNo alone.
                     if(foundRow != 0 || foundSheet != 0)
                        Cell1.SetCellString(noCol, noRow, i, parentProject.BelongNo + projectInfoCell.GetCellString(foundRow, foundSheet, foundCol));
                     else
                         Cell1.SetCellString(noCol, noRow, i, parentProject.BelongNo);
                 }
             }

            //验收部位
            Cell1.GetAreaVar("验收部位[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            // Each item with count n > 0 draws n parts and spreads them over n cells;
            // lists[lists.Count − skipCount] walks them in order, e.g. n = 3 writes lists[0], then
            // lists[1] (skip 2), then lists[2] (skip 1).
            currentItemIndex = 0;
            skipCount = 0;
            List<string> lists = new List<string>();
            for (int cellSheet = 0; cellSheet < sheets; cellSheet++)
            {
                for (int cellCol = startRow; cellCol <= endRow; cellCol++)
                {
                    for (int cellRow = startCol; cellRow <= endCol; cellRow++)
                    {
                        if (skipCount > 0)
                        {
                            Cell1.SetCellString(cellRow, cellCol, cellSheet, lists[lists.Count - skipCount]);
                            skipCount--;
                        }
                        else
                        {
                            while ((itemList.Count > currentItemIndex) && (!itemList[currentItemIndex].Select))
                                currentItemIndex++;
                            if ((itemList.Count > currentItemIndex) && (itemList[currentItemIndex].Select))
                            {
                                int count1 = 0;
                                if (int.TryParse(itemList[currentItemIndex].Count, out count1))
                                {
                                    if (count1 > 0)
                                    {
                                        // GetRandomList returns exactly n entries, which keeps the
                                        // index arithmetic above in range. When more than n parts
                                        // are given, it draws n of them without replacement.
                                        // Otherwise it returns all parts in their given order,
                                        // padded with empty strings.
                                        lists = GetRandomList(new List<string>(selectAcceptPathList), count1, new Random());
                                        Cell1.SetCellString(cellRow, cellCol, cellSheet, lists[0]);
                                        skipCount = count1 - 1;
                                    }
                                }
                                else if(itemList[currentItemIndex].Count.Trim() == "全")
                                {
                                    // This branch runs only when Count is not an integer and trims
                                    // to 全; any other non-integer count writes nothing, but the
                                    // item is still consumed on the next line.
                                    Cell1.SetCellString(cellRow, cellCol, cellSheet, "全数");
                                }
                                currentItemIndex++;
                            }
                        }

                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellRow, cellCol);
                        cellCol = p.Row;
                        cellRow = p.Col;
                    }
                }
            }

            //是否需要随机填写结论 获取随机参数做为条件
            if (AppContext.AppSetting.AutoFillRandom)
            {
                // Result cells are generated only when AutoFillRandom is set; otherwise the
                // 验收情况记录[] area keeps its template content.
                Cell1.GetAreaVar("验收情况记录[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

                currentItemIndex = 0;
                skipCount = 0;

                // Holds the current item's generated values; a run reads them in order, the same
                // way the part list is read above.
                List<RandomNumItem> list = new List<RandomNumItem>();

                for (int cellSheet = 0; cellSheet < sheets; cellSheet++)
                {
                    for (int cellCol = startRow; cellCol <= endRow; cellCol++)
                    {
                        for (int cellRow = startCol; cellRow <= endCol; cellRow++)
                        {
                            if (skipCount > 0)
                            {
                                Cell1.SetCellString(cellRow, cellCol, cellSheet, list[list.Count - skipCount].Content);
                                // A flagged value, which is produced for out-of-tolerance numbers,
                                // gets image 0 in its cell; every other value gets −1.
                                if (list[list.Count - skipCount].Image)
                                    Cell1.SetCellImage(cellRow, cellCol, cellSheet, 0, 2, 2, 2);
                                else
                                    Cell1.SetCellImage(cellRow, cellCol, cellSheet, -1, 2, 2, 2);//不显示相片
                                skipCount--;
                            }
                            else
                            {
                                while ((itemList.Count > currentItemIndex) && (!itemList[currentItemIndex].Select))
                                    currentItemIndex++;
                                if ((itemList.Count > currentItemIndex) && (itemList[currentItemIndex].Select))
                                {
                                    int count1 = 0;
                                    if (int.TryParse(itemList[currentItemIndex].Count, out count1))
                                    {
                                        if (count1 > 0)
                                        {
                                            // One value per sample is generated from the item's
                                            // tolerance string, sample count and pass count; with
                                            // pass count −1, every entry is a single space.
                                            list = GetRandomYanShouList(itemList[currentItemIndex].RandomNum, count1, itemList[currentItemIndex].HegeNum, new Random());
                                            Cell1.SetCellString(cellRow, cellCol, cellSheet, list[0].Content);
                                            if (list[0].Image)
                                                Cell1.SetCellImage(cellRow, cellCol, cellSheet, 0, 2, 2, 2);
                                            else
                                                Cell1.SetCellImage(cellRow, cellCol, cellSheet, -1, 2, 2, 2);
                                            skipCount = count1 - 1;
                                        }
                                    }
                                    else if (itemList[currentItemIndex].Count.Trim() == "全")
                                    {
                                        // A 全 count gets the fixed conclusion text in a single
                                        // cell instead of generated values.
                                        Cell1.SetCellString(cellRow, cellCol, cellSheet, "符合要求");
                                    }
                                    currentItemIndex++;
                                }
                            }

                            CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellRow, cellCol);
                            cellCol = p.Row;
                            cellRow = p.Col;
                        }
                    }
                }
            }

            // Serialises the filled template with all of its sheets as the method's result.
            return CellUtils.GetContent(Cell1);
        }
        /// <summary>
        /// 参数1：选中的验收项目的编号和检查记录等信息集合（顺序和模板一致）
        /// 参数2：选中的验收项目验收部位，一条验收路径 只有一个验收部位
        /// 参数3：原始记录表模板
        /// </summary>
        private static byte[] CreateOriginInYuanSheetL(AxCELL50Lib.AxCell Cell1, AxCELL50Lib.AxCell projectInfoCell, List<YanShouItem> itemList, string[] selectAcceptPathList, ProjectInfo projectInfo)
        {
            // Fills the YSJL2 layout, where items are split by RandomNum. Items without it take
            // one cell each in the 验收规范条文编号1 and 验收项目1 areas. Items with it take ceil(n/10) cells
            // in the 编号2 and 项目2 areas, and their parts and values are spread over the numbered
            // 验收部位i and 验收情况记录i groups. The parent record is fetched first because it feeds the
            // name, number and project-name cells on every sheet.
            Fbfx parentProject = AppComponent.SystemQueries.GetFbfx(NY.Common.Utils.ConvertUtils.IntParse(projectInfo.JianNo, 0));
            CellCore.RefreshProjectCellContentByLink(Cell1, true);
            //选中的项目数
            int count = 0;
            int newCount = 0;
            // perCount is the number of item slots per sheet, matching the six numbered groups
            // that the part and result walks read on each sheet.
            int perCount = 6;
            int allSheetCount = 0;

            int startCol = 0;
            int startRow = 0;
            int endCol = 0;
            int endRow = 0;
            int areaSheet = 0;
            int skipCount = 0;

            //总共选举项目数 除以单页内项目数 如果超过了原模板 则复制模板
            foreach (var v in itemList)
            {
                // count sums the rows needed by items with a tolerance string, ceil(n/10) each (25
                // → 3, 20 → 2, 7 → 1); newCount counts every other selected item, including those
                // with a non-numeric count, at one row each.
                if (v.Select)
                {
                    int num;
                    if (int.TryParse(v.Count, out num))
                    {
                        if (v.RandomNum != "")
                        {
                            count = count + num / 10 + 1;
                            if (num % 10 == 0)
                                count--;
                        }
                        else
                            newCount++;
                    }
                    else
                    {
                        newCount++;
                    }
                }
            }

            // The two kinds of item fill separate areas, so the sheet count follows the larger
            // total. Example: totals 7 and 3 give 7, 7/6 leaves remainder 1, so one sheet is added
            // and there are 2 in all; a total of exactly 6 adds none.
            count = count > newCount ? count : newCount;

            int newSheetCount = count / perCount;
            if (count % perCount == 0)
            {
                newSheetCount--;
            }


            //按需从模板拷贝
            if (newSheetCount > 0)
            {
                // As in CreateOrigin, the new sheets after sheet 0 become copies of it, together
                // with its variable models.
                Cell1.InsertSheet(1, newSheetCount);
                allSheetCount = Cell1.GetTotalSheets();
                for (int i = 1; i < allSheetCount; i++)
                {
                    Cell1.CopySheet(i, 0);
                    CellCore.CopyCellVarModel(Cell1, i, 0);

                }
            }

            Cell1.SetCurSheet(0);
            //添加页数和页码替换
            allSheetCount = Cell1.GetTotalSheets();
            int pageCol = 0;
            int pageRow = 0;
            int pageSheet = 0;

            int totalCol = 0;
            int totalRow = 0;
            int totalSheet = 0;

            // allSheetCount was re-read just above, so it holds the real sheet count even when no
            // sheet was inserted; each sheet then gets the total and its one-based number.
            Cell1.GetCellVar("总共页[]", ref totalCol, ref totalRow, ref totalSheet);
            Cell1.GetCellVar("第几页[]", ref pageCol, ref pageRow, ref pageSheet);

            for (int i = 0; i < allSheetCount; i++)
            {
                Cell1.SetCellString(totalCol, totalRow, i, allSheetCount.ToString());
                Cell1.SetCellString(pageCol, pageRow, i, (i + 1).ToString());
            }

            int foundSheet = 0;
            int foundCol = 0;
            int foundRow = 0;

            // This is the same marker search as in CreateOrigin, but here the three
            // comma-separated numbers are read as sheet, col and row, and zero in both foundSheet
            // and foundCol is the not-found state.
            int varCount2 = projectInfoCell.GetVarCount();

            for (int i = 0; i < varCount2; i++)
            {
                string varName1 = "";
                int varType1 = 0;

                if (projectInfoCell.EnumVar(i, ref varName1, ref varType1))//枚举变量名称  
                {
                    if (1 == varType1)
                    {
                        int sheet = 0;
                        int col = 0;
                        int row = 0;
                        string[] pos = varName1.Split(',');

                        if (pos.Length == 3)
                        {
                            sheet = Convert.ToInt32(pos[0]);
                            col = Convert.ToInt32(pos[1]);
                            row = Convert.ToInt32(pos[2]);
                        }
                        else
                            continue;

                        CellLinkModel cellModel = CellCore.GetCellLinkModel(projectInfoCell, sheet, col, row);

                        if (cellModel.SpecialSNote != null && cellModel.SpecialSNote == "e40102")
                        {
                            foundSheet = sheet;
                            foundCol = col;
                            foundRow = row;
                            break;
                        }
                    }
                }

                if (foundSheet != 0 || foundCol != 0)
                {
                    break;
                }
            }

            int nameCol = 0;
            int nameRow = 0;
            int nameSheet = 0;
            int noCol = 0;
            int noRow = 0;
            Cell1.GetCellVar("检验批名称[]", ref nameCol, ref nameRow, ref nameSheet);
            Cell1.GetCellVar("检验批编号[]", ref noCol, ref noRow, ref nameSheet);
            // The name and number are written on every sheet only when the parent record exists;
            // the number appends the marker cell's text to BelongNo when a marker was found.
            if (parentProject != null)
            {
                for (int i = 0; i < allSheetCount; i++)
                {
                    Cell1.SetCellString(nameCol, nameRow, i, parentProject.Name + "检验批质量验收记录");
                    if (foundSheet != 0 || foundCol != 0)
                        Cell1.SetCellString(noCol, noRow, i, parentProject.BelongNo + projectInfoCell.GetCellString(foundSheet, foundCol, foundRow));
                    else
                        Cell1.SetCellString(noCol, noRow, i, parentProject.BelongNo);
                }
                
            }
            //分部工程
            if (parentProject != null)
            {
                int row1 = 0, col1 = 0, sheet1 = 0;
                // When present in the template, the FbZfbGcmc and FxGcmc cells get the parent's
                // FenbuName and its Name plus 分项 on every sheet; the first two out values are
                // passed straight to SetCellString with each sheet index.
                if (Cell1.GetCellVar(CellVars.CellVar.FbZfbGcmc, ref row1, ref col1, ref sheet1))
                {
                    for (int i = 0; i < allSheetCount; i++)
                    {
                        Cell1.SetCellString(row1, col1, i, parentProject.FenbuName);
                    }
                }

                int row2 = 0, col2 = 0, sheet2 = 0;
                if (Cell1.GetCellVar(CellVars.CellVar.FxGcmc, ref row2, ref col2, ref sheet2))
                {
                    for (int i = 0; i < allSheetCount; i++)
                    {
                        Cell1.SetCellString(row2, col2, i, parentProject.Name + "分项");
                    }
                }
            }
            //验收规范条文
            Cell1.GetAreaVar("验收规范条文编号1[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            // varCount2 is reused as the item index. Items without a tolerance string get their
            // Number in one cell each of 验收规范条文编号1[], with no repeats.
            varCount2 = 0;
            for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
            {
                for (int cellRow = startRow; cellRow <= endRow; cellRow++)
                {
                    for (int cellCol = startCol; cellCol <= endCol; cellCol++)
                    {
                        while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum != ""))
                            varCount2++;
                        if ((itemList.Count > varCount2) && (itemList[varCount2].Select))
                        {
                            Cell1.SetCellString(cellCol, cellRow, cellSheet, itemList[varCount2].Number);
                            varCount2++;
                        }
                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellCol, cellRow);
                        cellRow = p.Row;
                        cellCol = p.Col;
                    }
                }
            }

            Cell1.GetAreaVar("验收规范条文编号2[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            // Items with a tolerance string get their Number in the 编号2 area, repeated over
            // ceil(n/10) cells: n = 25 gives skip 2 (3 cells), n = 20 gives skip 1 (2 cells), and
            // n = 7 gives a single cell.
            varCount2 = 0;
            skipCount = 0;
            for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
            {
                for (int cellRow = startRow; cellRow <= endRow; cellRow++)
                {
                    for (int cellCol = startCol; cellCol <= endCol; cellCol++)
                    {
                        if (skipCount > 0)
                        {
                            Cell1.SetCellString(cellCol, cellRow, cellSheet, itemList[varCount2 - 1].Number);
                            skipCount--;
                        }
                        else
                        {
                            while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum == ""))
                                varCount2++;
                            if ((itemList.Count > varCount2) && (itemList[varCount2].Select))
                            {
                                Cell1.SetCellString(cellCol, cellRow, cellSheet, itemList[varCount2].Number);
                                int count1 = 0;
                                if (int.TryParse(itemList[varCount2].Count, out count1))
                                {
                                    if (count1 / 10 > 0)
                                    {
                                        skipCount = count1 / 10;
                                        if (count1 % 10 == 0)
                                            skipCount--;
                                    }
                                }
                                varCount2++;
                            }
                        }

                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellCol, cellRow);
                        cellRow = p.Row;
                        cellCol = p.Col;
                    }
                }
            }
            //验收项目
            Cell1.GetAreaVar("验收项目1[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            // Names of items without a tolerance string go one cell each into 验收项目1[], in the same
            // order as their numbers above.
            varCount2 = 0;
            skipCount = 0;
            for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
            {
                for (int cellRow = startRow; cellRow <= endRow; cellRow++)
                {
                    for (int cellCol = startCol; cellCol <= endCol; cellCol++)
                    {
                        while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum != ""))
                            varCount2++;
                        if ((itemList.Count > varCount2) && (itemList[varCount2].Select))
                        {
                            Cell1.SetCellString(cellCol, cellRow, cellSheet, itemList[varCount2].Name);
                            varCount2++;
                        }

                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellCol, cellRow);
                        cellRow = p.Row;
                        cellCol = p.Col;
                    }
                }
            }
            Cell1.GetAreaVar("验收项目2[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

            // Names of items with a tolerance string use the same ceil(n/10) repeat as the 编号2
            // walk, so each name sits beside its number.
            varCount2 = 0;
            skipCount = 0;
            for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
            {
                for (int cellRow = startRow; cellRow <= endRow; cellRow++)
                {
                    for (int cellCol = startCol; cellCol <= endCol; cellCol++)
                    {
                        if (skipCount > 0)
                        {
                            Cell1.SetCellString(cellCol, cellRow, cellSheet, itemList[varCount2 - 1].Name);
                            skipCount--;
                        }
                        else
                        {
                            while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum == ""))
                                varCount2++;
                            if (itemList.Count > varCount2)
                            {
                                Cell1.SetCellString(cellCol, cellRow, cellSheet, itemList[varCount2].Name);
                                int count1 = 0;
                                if (int.TryParse(itemList[varCount2].Count, out count1))
                                {
                                    if (count1 / 10 > 0)
                                    {
                                        skipCount = count1 / 10;
                                        if (count1 % 10 == 0)
                                            skipCount--;
                                    }
                                }
                                varCount2++;
                            }
                        }

                        CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellCol, cellRow);
                        cellRow = p.Row;
                        cellCol = p.Col;
                    }
                }
            }

            //验收部位
            varCount2 = 0;
            // skipCount −1 means no item is open and 0 means an item just ended. An open run
            // continues on the group's next row, or in the next group or the next sheet's first
            // group. Once the run ends, the rest of that group stays untouched and the next item
            // starts in a fresh group. With single-row groups of ten cells, n = 25 fills groups 1
            // and 2 and five cells of group 3.
            skipCount = -1;
            List<string> lists = new List<string>();
            for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
            {
                for (int i = 1; i <= 6; i++)
                {
                    // An item that ended exactly on a group's last cell leaves 0 here; resetting
                    // it to −1 lets this group start a new item instead of breaking at once.
                    if (skipCount == 0)
                        skipCount--;
                    Cell1.GetAreaVar("验收部位" + i + "[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

                    for (int cellCol = startRow; cellCol <= endRow; cellCol++)
                    {
                        for (int cellRow = startCol; cellRow <= endCol; cellRow++)
                        {
                            if (skipCount > 0)
                            {
                                Cell1.SetCellString(cellRow, cellCol, cellSheet, lists[lists.Count - skipCount]);
                                skipCount--;
                            }
                            else
                            {
                                // The run ended inside this row, so the group is closed and the
                                // next item begins in the next group.
                                if (skipCount == 0)
                                {
                                    skipCount--;
                                    break;
                                }
                                // Items without a tolerance string are passed over here; they were
                                // written to the single-cell areas instead.
                                while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum == ""))
                                    varCount2++;
                                if ((itemList.Count > varCount2) && (itemList[varCount2].Select))
                                {
                                    int count1 = 0;
                                    if (int.TryParse(itemList[varCount2].Count, out count1))
                                    {
                                        if (count1 > 0)
                                        {
                                            lists = GetRandomList(new List<string>(selectAcceptPathList), count1, new Random());
                                            Cell1.SetCellString(cellRow, cellCol, cellSheet, lists[0]);
                                            skipCount = count1 - 1;
                                        }
                                    }
                                    
                                }
                                // The index advances even when the count is not a positive
                                // integer; such an item writes nothing, and the next cell in the
                                // same row takes the next item.
                                varCount2++;
                            }

                            CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellRow, cellCol);
                            cellCol = p.Row;
                            cellRow = p.Col;
                        }
                        // The group is left when no run is open, so each item starts in its own
                        // group.
                        if (skipCount <= 0)
                        {
                            break;
                        }
                    }
                }
            }

            //是否需要随机填写结论 获取随机参数做为条件
            if (AppContext.AppSetting.AutoFillRandom)
            {
                // The result walk mirrors the part walk, with the same item order, the same skip
                // states and the numbered 验收情况记录i areas, so each value lands in the same position
                // as its part.
                varCount2 = 0;
                skipCount = -1;
                List<RandomNumItem> list = new List<RandomNumItem>();
                for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        if (skipCount == 0)
                            skipCount--;
                        Cell1.GetAreaVar("验收情况记录" + i + "[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet);

                        for (int cellCol = startRow; cellCol <= endRow; cellCol++)
                        {
                            for (int cellRow = startCol; cellRow <= endCol; cellRow++)
                            {
                                if (skipCount > 0)
                                {
                                    Cell1.SetCellString(cellRow, cellCol, cellSheet, list[list.Count - skipCount].Content);
                                    if (list[list.Count - skipCount].Image)
                                    {
                                        Cell1.SetCellImage(cellRow, cellCol, cellSheet, 0, 2, 2, 2);
                                    }
                                    else
                                    {
                                        Cell1.SetCellImage(cellRow, cellCol, cellSheet, -1, 2, 2, 2);
                                    }
                                    skipCount--;
                                }
                                else
                                {
                                    if (skipCount == 0)
                                    {
                                        skipCount--;
                                        break;
                                    }
                                    while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum == ""))
                                        varCount2++;
                                    if ((itemList.Count > varCount2) && (itemList[varCount2].Select))
                                    {
                                        int count1 = 0;
                                        if (int.TryParse(itemList[varCount2].Count, out count1))
                                        {
                                            if (count1 > 0)
                                            {
                                                // An item's values come as one list with image
                                                // flags; with pass count −1 they are blanks.
                                                list = GetRandomYanShouList(itemList[varCount2].RandomNum, count1, itemList[varCount2].HegeNum, new Random());
                                                Cell1.SetCellString(cellRow, cellCol, cellSheet, list[0].Content);
                                                if (list[0].Image)
                                                {
                                                    Cell1.SetCellImage(cellRow, cellCol, cellSheet, 0, 2, 2, 2);
                                                }
                                                else
                                                {
                                                    Cell1.SetCellImage(cellRow, cellCol, cellSheet, -1, 2, 2, 2);
                                                }
                                                skipCount = count1 - 1;
                                            }
                                        }
                                        else if (itemList[varCount2].Count.Trim() == "全")
                                        {
                                            // A 全 count gets the fixed conclusion text in one
                                            // cell, and the run state stays at −1.
                                            Cell1.SetCellString(cellRow, cellCol, cellSheet, "符合要求");
                                        }
                                        
                                    }
                                    varCount2++;
                                }

                                CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellRow, cellCol);
                                cellCol = p.Row;
                                cellRow = p.Col;
                            }
                            if (skipCount <= 0)
                            {
                                break;
                            }
                        }
                    }
                }

                // When the template has 检查部位及验收情况[], items without a tolerance string get 符合要求 in
                // one cell each, in the same order as their names in 验收项目1[]; this also happens
                // only under AutoFillRandom.
                if (Cell1.GetAreaVar("检查部位及验收情况[]", ref startCol, ref startRow, ref endCol, ref endRow, ref areaSheet))
                {
                    varCount2 = 0;
                    skipCount = 0;
                    for (int cellSheet = 0; cellSheet < allSheetCount; cellSheet++)
                    {
                        for (int cellRow = startRow; cellRow <= endRow; cellRow++)
                        {
                            for (int cellCol = startCol; cellCol <= endCol; cellCol++)
                            {
                                while ((itemList.Count > varCount2) && (!itemList[varCount2].Select || itemList[varCount2].RandomNum != ""))
                                    varCount2++;
                                if ((itemList.Count > varCount2) && (itemList[varCount2].Select))
                                {
                                    Cell1.SetCellString(cellCol, cellRow, cellSheet, "符合要求");
                                    varCount2++;
                                }

                                CellPosition p = CellUtils.IsMergeRange(Cell1, cellSheet, cellCol, cellRow);
                                cellRow = p.Row;
                                cellCol = p.Col;
                            }
                        }
                    }
                }
            }

            // Returns the filled template with all of its sheets.
            return CellUtils.GetContent(Cell1);
        }

        /// <summary>
        /// Reads the pass count from check-record text as the number between the last 格 and the
        /// last 处. Example: 共检查10处，合格8处 gives 8. Null text, missing markers or a non-numeric slice
        /// return −1.
        /// </summary>
        private static int GetHegeNum(string text)
        {
            try
            {
                if (text.IndexOf('；') != -1)
                {
                    // Only the text between the first and second full-width semicolon is used.
                    text = text.Split('；')[1];
                }
                string flagStr = "共";
                if (text.IndexOf(flagStr) == -1)
                {
                    flagStr = "查";
                }
                // If the first 处 is missing or comes before the flag character, Substring throws
                // and the catch returns −1.
                string allCount = text.Substring(text.IndexOf(flagStr) + 1, text.IndexOf("处") - text.IndexOf(flagStr) - 1);
                string hegeCount = text.Substring(text.LastIndexOf("格") + 1, text.LastIndexOf("处") - text.LastIndexOf("格") - 1);
                int intHege = 0;
                if (int.TryParse(hegeCount, out intHege))
                {
                    return intHege;
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns returnCount entries and leaves the caller's list unchanged, because it works on
        /// a copy. Example: five parts with returnCount 3 give three random parts, and two parts
        /// with returnCount 3 give both in their original order plus one empty string.
        /// </summary>
        private static List<string> GetRandomList(List<string> lists, int returnCount, Random random)
        {
            List<string> list = new List<string>(lists.ToArray());

            int count = list.Count;
            if (count > returnCount)
            {
                List<string> returnList = new List<string>();
                for (int i = 0; i < returnCount; i++)
                {
                    // The random argument is replaced by a fresh RandomUtils.CreateRandom()
                    // generator on every draw.
                    random = RandomUtils.CreateRandom();
                    // Next excludes its upper bound, so index covers every remaining entry;
                    // removing the chosen entry keeps it from being drawn twice.
                    int index = random.Next(0, count);

                    returnList.Add(list[index]);
                    list.RemoveAt(index);
                    count = list.Count;
                }
                return returnList;
            }
            else
            {
                for (int i = returnCount - count; i > 0; i--)
                {
                    list.Add("");
                }

                return list;
            }
        }
        /// <summary>
        /// 获取随机验收情况表
        /// </summary>
        /// <param name="canshu">随机数</param>
        /// <param name="allCount">选中验收次数</param>
        /// <param name="hegeCount">合格数量</param>
        /// <param name="random"></param>
        private static List<RandomNumItem> GetRandomYanShouList(string canshu, int allCount, int hegeCount, Random random)
        {
           // Builds allCount result entries from a tolerance string of the form
           // lower;upper[;outerLower[;outerUpper]]. Passing samples get a value in [lower, upper],
           // and failing samples get a flagged value outside that range. The generator passed in
           // is replaced by RandomUtils.CreateRandom().
           random = RandomUtils.CreateRandom();

            double canshu1 = 0, canshu2 = 0, canshu3 = 0, canshu4 = 0;
            // max is the longest run of digits after a '.' among the parts, and values are drawn
            // as integers scaled by 10^max. Example: 0.5;1.25 gives max 2, so passing values are
            // Next(50, 126)/100, i.e. 0.5 to 1.25.
            int max = 0;
            if (canshu != "")
            {
                // When the outer limits are missing, they default to the inner limits.
                if (canshu.Split(';').Length > 1)
                {
                    // At least two parts are needed; a string without ';' keeps all four limits
                    // and max at 0.
                    canshu1 = Convert.ToDouble(canshu.Split(';')[0]);
                    if (canshu.Split(';')[0].IndexOf('.') > -1)
                    {
                        max = canshu.Split(';')[0].Split('.')[1].Length;
                    }
                    canshu2 = Convert.ToDouble(canshu.Split(';')[1]);
                    if (canshu.Split(';')[1].IndexOf('.') > -1)
                    {
                        max = canshu.Split(';')[1].Split('.')[1].Length > max ? canshu.Split(';')[1].Split('.')[1].Length : max;
                    }
                    canshu3 = canshu1;
                    canshu4 = canshu2;
                    if (canshu.Split(';').Length > 2)
                    {
                        canshu3 = Convert.ToDouble(canshu.Split(';')[2]);
                        if (canshu.Split(';')[2].IndexOf('.') > -1)
                        {
                            max = canshu.Split(';')[2].Split('.')[1].Length > max ? canshu.Split(';')[2].Split('.')[1].Length : max;
                        }
                    }
                    if (canshu.Split(';').Length > 3)
                    {
                        canshu4 = Convert.ToDouble(canshu.Split(';')[3]);
                        if (canshu.Split(';')[3].IndexOf('.') > -1)
                        {
                            max = canshu.Split(';')[3].Split('.')[1].Length > max ? canshu.Split(';')[3].Split('.')[1].Length : max;
                        }
                    }
                }
            }
            // A pass count of −1 (unreadable check record) yields allCount blank entries, none of
            // them flagged.
            if (hegeCount == -1)
            {
                List<RandomNumItem> returnList = new List<RandomNumItem>();
                for (int i = 0; i < allCount; i++)
                {
                    returnList.Add(new RandomNumItem(false, " "));
                }
                return returnList;
            }

            List<RandomNumItem> result = new List<RandomNumItem>();
            // The draw range is [hege, buhege): a pass raises the lower end and a fail lowers the
            // upper end, so each draw passes with chance passes-left over samples-left. With
            // hegeCount from 0 to allCount this gives exactly hegeCount passes in random order,
            // and any larger value makes every entry pass. Example: allCount 3, hegeCount 2 draws
            // t from 1..3 and passes if t ≤ 2.
            int hege = 1;
            int buhege = allCount + 1;

            for (int i = 0; i < allCount; i++)
            {
                int t = RandomUtils.CreateRandom().Next(hege, buhege);
                if (t <= hegeCount)//小于验收结论验收成功之前 抽样应该是合格的 这样排除了抽到不合格进行检查时为块的个数范围记录出错
                {
                    hege++;
                    if (canshu != "")
                    {
                        //随机返回允许偏差值
                        int k = 0;
                        int k1 = 0;

                        k = Convert.ToInt32(canshu1 * Math.Pow(10, max));
                        k1 = Convert.ToInt32(canshu2 * Math.Pow(10, max) + 1);//INT包含最小值不包含最大值 需要加1
                        // Passing numeric values are not flagged.
                        result.Add(new RandomNumItem(false, (random.Next(k, k1) / Math.Pow(10, max)).ToString()));
                    }
                    else
                    {
                        // Without a tolerance string, passing entries read 符合要求.
                        result.Add(new RandomNumItem(false, "符合要求"));
                    }
                }
                else
                {
                    buhege--;
                    if (canshu != "")
                    {
                        // Failing values go above the range, from upper plus one step to
                        // outerUpper, when the coin is 0 or lower is 0, upper is nonzero and
                        // outerUpper exceeds upper. They also go above whenever outerLower equals
                        // lower. Otherwise they go below, from outerLower to just under lower.
                        // Example -5;5;-8;8: above gives 6..8, below gives −8..−6.
                        if ((!(random.Next(0, 2) != 0 && canshu1 != 0) && canshu2 != 0 && canshu4 > canshu2) || canshu3 == canshu1)
                        {
                            //随机返回超偏差值
                            double kk = 0;
                            double kk1 = 0;

                            // With only two parts, outerUpper equals upper, so both bounds match
                            // and Next returns the lower one: -5;5 gives 6 for every failing
                            // sample.
                            kk = Convert.ToInt32(canshu2 * Math.Pow(10, max) + 1);//超偏差值下限
                            kk1 = Convert.ToInt32(canshu4 * Math.Pow(10, max) + 1);//INT包含最小值不包含最大值 需要加1 上限
                            result.Add(new RandomNumItem(true, (random.Next((int)kk, (int)kk1) / Math.Pow(10, max)).ToString()));
                        }
                        else
                        {
                            double kk = 0;
                            double kk1 = 0;
                            kk = Convert.ToInt32(canshu3 * Math.Pow(10, max));
                            kk1 = Convert.ToInt32(canshu1 * Math.Pow(10, max));
                            result.Add(new RandomNumItem(true, (random.Next((int)kk, (int)kk1) / Math.Pow(10, max)).ToString()));
                        }
                    }
                    else
                    {
                        // Without a tolerance string, failures get the fixed rectified-deviation
                        // text and are not flagged.
                        result.Add(new RandomNumItem(false, "偏差值超过允许范围,经整改后符合要求"));
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// 基本信息检验批验收信息
        /// </summary>
        private class YanShouItem
        {
            /// <summary>
            /// One check item read from the project cell. Select is false for a blank or 0 count.
            /// Number and RandomNum come from the item cell's link model and are empty when absent.
            /// A nonempty RandomNum routes the item to the per-sample areas of the YSJL2 layout.
            /// </summary>
            public YanShouItem(bool select, string type, string name, string count, string number, int hege,string randomNum)
            {
                this.Count = count;
                this.Name = name;
                this.Select = select;
                this.Type = type;
                this.Number = number;
                HegeNum = hege;
                this.RandomNum = randomNum;
            }
            /// <summary>
            /// 检验类型：主控项目/一般项目
            /// </summary>
            public string Type { get; set; }
            /// <summary>
            /// 检验子项名称
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// 抽取数量
            /// </summary>
            public string Count { get; set; }


            /// <summary>
            /// 是否被选中
            /// </summary>
            public bool Select { get; set; }
            /// <summary>
            /// 录入的编号
            /// </summary>
            public string Number { get; set; }

            /// <summary>
            /// Passing-sample count parsed by GetHegeNum; −1 when unreadable, which makes the
            /// generated results blank.
            /// </summary>
            public int HegeNum { get; set; }

            /// <summary>
            /// Tolerance string lower;upper[;outerLower[;outerUpper]] for GetRandomYanShouList;
            /// when empty, results are text rather than numbers.
            /// </summary>
            public string RandomNum { get; set; }
            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// One generated result cell: Content is the text to write, and Image marks an
        /// out-of-tolerance number, for which the callers put image 0 in the cell.
        /// </summary>
        private class RandomNumItem
        {
            public RandomNumItem(bool image, string content)
            {
                this.Image = image;
                this.Content = content;
            }
            public bool Image { get; set; }
            public string Content { get; set; }
        }
    }
}
