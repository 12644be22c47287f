/*
 * Exercises LinkUtils on cells from CellUtils.CreateCell. A LinkModel, a note plus a list of
 * formula texts, is stored per col/row/sheet and then read back, listed, cleared by sheet, copied
 * and moved. SetLink builds and stores a model, and Positions lists link positions as
 * "col,row,sheet". The tests show two things: only string vars named by three integers count as
 * links, and the sheet number inside certain formulas follows the link when sheets are copied or
 * moved.
 */
using System.Linq;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.Cell;
using WELMEREL.Cell.Link;
using Xunit;

namespace FENSATRA.Tests.Cell
{
    /// <summary>
    /// 每个单元格的链接模型（说明和公式）：写入、读回、列出、按表页清除、复制和移动
    /// </summary>
    public class LinkUtilsTests
    {
        private static CellPosition At(int col, int row, int sheet)
        {
            return new CellPosition { Col = col, Row = row, Sheet = sheet };
        }

        /// <summary>
        /// With no formulas passed, the model is stored with an empty formula list.
        /// </summary>
        private static void SetLink(AxCell cell, CellPosition position, string note, params string[] formulas)
        {
            var model = new LinkModel { Note = note };
            model.Formula.AddRange(formulas);
            LinkUtils.SetLinkModel(cell, position, model);
        }

        private static string[] Positions(AxCell cell)
        {
            return LinkUtils.GetCellLinkVarInfos(cell).Select(m => m.Col + "," + m.Row + "," + m.Sheet).ToArray();
        }

        [Fact]
        public void Link_model_is_read_back_from_saved_content()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // e 开头的编码和普通说明都能读回
                SetLink(cell, At(2, 3, 0), "e901", "TestAverage{}");
                SetLink(cell, At(4, 5, 0), "说明", "TestCount{}", "TestFcukLambda2{}");

                // Rebuilding a second cell from GetContent shows that the models are stored in the
                // saved content, not only in the live control.
                using (var loaded = CellUtils.CreateCell(CellUtils.GetContent(cell)))
                {
                    // Reads through the coordinate overload here and the CellPosition overload
                    // below; both return the same stored model.
                    var special = LinkUtils.GetCellLinkModel(loaded, 2, 3, 0);
                    Assert.Equal("e901", special.Note);
                    Assert.Equal(new[] { "TestAverage{}" }, special.Formula);
                    var plain = LinkUtils.GetCellLinkModel(loaded, At(4, 5, 0));
                    Assert.Equal("说明", plain.Note);
                    Assert.Equal(new[] { "TestCount{}", "TestFcukLambda2{}" }, plain.Formula);
                    Assert.Equal(2, LinkUtils.GetCellLinkModels(loaded).Count);
                    // The same col and row on sheet 1 has no link, because the sheet is part of
                    // each link's position.
                    Assert.Null(LinkUtils.GetCellLinkModel(loaded, 2, 3, 1));
                }
            }
        }

        [Fact]
        public void Link_vars_are_only_string_vars_named_col_row_sheet()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // A cell var named like a link (7,8,0 below) and string vars whose names are not
                // three integers are all skipped by the listing.
                cell.DefineCellVar("强度等级[]", 2, 1, 0);
                cell.DefineStringVar("global_jian_data_v2", "{}");
                SetLink(cell, At(6, 3, 0), "a");
                cell.DefineStringVar("1,2", "{}");
                cell.DefineStringVar("a,b,c", "{}");
                cell.DefineCellVar("7,8,0", 7, 8, 0);
                SetLink(cell, At(2, 4, 1), "b");
                // 内容读不出的链接变量也列出，但取不到模型
                cell.DefineStringVar("3,3,0", "不是json");

                // Listed in the order the link vars were defined. 3,3,0 is listed even though its
                // content is not JSON.
                Assert.Equal(new[] { "6,3,0", "2,4,1", "3,3,0" }, Positions(cell));
                Assert.All(LinkUtils.GetCellLinkVarInfos(cell), m => Assert.Equal(VarType.Memo, m.Type));
                Assert.Null(LinkUtils.GetCellLinkModel(cell, 3, 3, 0));
                // The unreadable 3,3,0 is dropped here, so only the two readable models are
                // returned.
                Assert.Equal(new[] { "a", "b" }, LinkUtils.GetCellLinkModels(cell).Select(m => m.Note));
            }
        }

        [Fact]
        public void ClearSheetLink_removes_only_that_sheets_links()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // Adds a sheet so that links can sit on sheet 1.
                cell.InsertSheet(1, 1);
                SetLink(cell, At(1, 1, 0), "a");
                SetLink(cell, At(2, 2, 1), "b");
                SetLink(cell, At(3, 3, 1), "c");
                // A non-link string var on the cell must survive the sheet clear unchanged.
                cell.DefineStringVar("global_jian_data_v4", "{}");

                LinkUtils.ClearSheetLink(cell, 1);

                Assert.Equal(new[] { "1,1,0" }, Positions(cell));
                Assert.Equal("{}", CellUtils.GetStringVarContent(cell, "global_jian_data_v4"));
            }
        }

        [Fact]
        public void CopySheetVar_points_rating_formulas_at_the_new_sheet()
        {
            using (var cell = CellUtils.CreateCell())
            {
                cell.InsertSheet(1, 1);
                // The fifth SinglePingDing field (0 here) is the one rewritten to the target sheet
                // when copying within the same cell.
                SetLink(cell, At(6, 3, 0), "e12", "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}", "TestAverage{}", "Unknown{}");

                // 同一表格内复制：判定公式改到目标表页，认不出的公式原样保留
                LinkUtils.CopySheetVar(cell, 0, 1);
                var copy = LinkUtils.GetCellLinkModel(cell, 6, 3, 1);
                Assert.Equal("e12", copy.Note);
                // Worked case: copying sheet 0 to sheet 1 turns the fifth field from 0 into 1.
                Assert.Equal(new[] { "SinglePingDing{1;3;5;3;1;0;10;90;2;True;False}", "TestAverage{}", "Unknown{}" }, copy.Formula);
                // The source link is left intact, with all three formulas.
                Assert.Equal(3, LinkUtils.GetCellLinkModel(cell, 6, 3, 0).Formula.Count);

                // 复制到另一个表格：公式原样
                using (var other = CellUtils.CreateCell())
                {
                    LinkUtils.CopySheetVar(cell, 0, other, 2);
                    // Col and row are kept, and the sheet becomes the target sheet number 2.
                    Assert.Equal(new[] { "6,3,2" }, Positions(other));
                    Assert.Equal(3, LinkUtils.GetCellLinkModel(other, 6, 3, 2).Formula.Count);
                }
            }
        }

        [Fact]
        public void Moving_links_shifts_their_sheet_and_the_sheet_numbers_in_formulas()
        {
            using (var cell = CellUtils.CreateCell())
            {
                // The leading 0 in Sum{0&(2,3);7} is also a sheet number, and it moves together
                // with the SinglePingDing field.
                SetLink(cell, At(6, 3, 0), "a", "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}", "Sum{0&(2,3);7}");
                SetLink(cell, At(2, 2, 1), "b", "TestAverage{}");

                // With these arguments both links shift up one sheet: 6,3,0 becomes 6,3,1 and
                // 2,2,1 becomes 2,2,2. Both the fifth field and the Sum prefix change from 0 to 1.
                LinkUtils.MoveSheetVarBack(cell, 0, 1);
                Assert.Equal(new[] { "2,2,2", "6,3,1" }, Positions(cell).OrderBy(m => m));
                Assert.Equal(new[] { "SinglePingDing{1;3;5;3;1;0;10;90;2;True;False}", "Sum{1&(2,3);7}" }, LinkUtils.GetCellLinkModel(cell, 6, 3, 1).Formula);

                // With these arguments both links shift back one sheet, and the formula sheet
                // numbers return from 1 to 0.
                LinkUtils.MoveSheetLinkVarForward(cell, 1, 2);
                Assert.Equal(new[] { "SinglePingDing{1;3;5;3;0;0;10;90;2;True;False}", "Sum{0&(2,3);7}" }, LinkUtils.GetCellLinkModel(cell, 6, 3, 0).Formula);
                Assert.Equal("b", LinkUtils.GetCellLinkModel(cell, 2, 2, 1).Note);
                Assert.Equal(2, Positions(cell).Length);

                // 复制表页插在两页之间：新页带上源页的链接，后面的页连同链接后移
                cell.InsertSheet(1, 1);
                NyCellUtils.CopySheet(cell, 0, 1);
                // The link at 6,3,0 gains a copy at 6,3,1, and b's link moves from 2,2,1 to 2,2,2.
                Assert.Equal(new[] { "2,2,2", "6,3,0", "6,3,1" }, Positions(cell).OrderBy(m => m));
            }
        }
    }
}
