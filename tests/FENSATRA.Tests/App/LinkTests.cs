using System;
using System.Collections.Generic;
using System.Linq;
using AxCELL50Lib;
using NY.Cell;
using NY.Cell.Models;
using NY.Common.Bus;
using WELMEREL.Cell.Commands.Common;
using WELMEREL.AppContract.Commands.Links;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Entities.Tags;
using Xunit;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 数据链接：按标记的类型给单元格区域写链接说明、公式、单元格/区域变量和日期格式，清除时全部去掉
    /// </summary>
    public class LinkTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();
        private readonly AxCell _cell = CellUtils.CreateCell();

        public LinkTests()
        {
            // Each tag's Type and Category decide what a link writes. The ids are the codes passed
            // to Set. (TagType)6 is a raw value that the setter rejects.
            _app.Send(new ImportDataCommand
            {
                DataVersion = 1,
                TagInfos = new List<TagInfo>
                {
                    Tag("E1", TagType.Link, TagCategory.LingTi),
                    Tag("p1", TagType.Link, TagCategory.LieBiao),
                    Tag("lj", TagType.Cell, TagCategory.A, "工程名称\r\n"),
                    Tag("qy", TagType.Area, TagCategory.A, "明细"),
                    Tag("gz", TagType.LinkAndCell, TagCategory.LieBiao, "规则[]"),
                    Tag("js", TagType.Formula, TagCategory.LingTi, "TestAverage{}"),
                    Tag("js2", TagType.Formula, TagCategory.LieBiao, "TestCount{}"),
                    Tag("dz", TagType.None, TagCategory.A),
                    Tag("cell", (TagType)6, TagCategory.A),
                },
                Aliases = new List<Alias>(),
                TagValues = new List<TagValue>(),
            });
        }

        public void Dispose()
        {
            _cell.Dispose();
            _app.Dispose();
        }

        /// <summary>
        /// The name differs from the id. Note reads back the id, never this name.
        /// </summary>
        private static TagInfo Tag(string id, TagType type, TagCategory category, string data = null)
        {
            return new TagInfo { Id = id, Name = "名" + id, Type = type, Category = category, Data = data };
        }

        private static CellArea Area(int startCol, int startRow, int endCol, int endRow, int sheet = 0)
        {
            return new CellArea { Sheet = sheet, StartCol = startCol, StartRow = startRow, EndCol = endCol, EndRow = endRow };
        }

        private void Set(string code, CellArea area)
        {
            _app.Send(new SetLinkToCellAreaCommand { Cell = _cell, Area = area, LinkNodeCode = code });
        }

        private void Set(string code, int col, int row)
        {
            _app.Send(new SetLinkToCellCommand { Cell = _cell, Position = new CellPosition { Col = col, Row = row }, LinkNodeCode = code });
        }

        private string Note(int col, int row, int sheet = 0)
        {
            return LinkUtils.GetCellLinkModel(_cell, col, row, sheet)?.Note;
        }

        private (int dateStyle, int numType, string text) Format(int col, int row)
        {
            return (_cell.GetCellDateStyle(col, row, 0), _cell.GetCellNumType(col, row, 0), _cell.GetCellString(col, row, 0));
        }

        [Fact]
        public void EvaluationCellsAreTaggedAndClearedWithTheirDateFormat()
        {
            // A model already sits on (2,2). Setting E1 replaces its note but keeps its formula
            // "X{}".
            var kept = new LinkModel { Note = "旧" };
            kept.Formula.Add("X{}");
            LinkUtils.SetLinkModel(_cell, new CellPosition { Col = 2, Row = 2 }, kept);
            // These preset formats show that p1 resets them: date style 5 becomes 0 and number
            // type 3 becomes 7, with empty text.
            _cell.SetCellDateStyle(5, 5, 0, 5);
            _cell.SetCellNumType(5, 5, 0, 3);

            Set("E1", Area(2, 2, 3, 2));
            Set("p1", 5, 5);

            Assert.Equal(("E1", "E1", "p1"), (Note(2, 2), Note(3, 2), Note(5, 5)));
            Assert.Equal(new[] { "X{}" }, LinkUtils.GetCellLinkModel(_cell, 2, 2, 0).Formula);
            // E1 writes date style 12, number type 7 and this text into (3,2). (2,2) is not
            // checked here because it already held a model.
            Assert.Equal((12, 7, "  年  月  日"), Format(3, 2));
            Assert.Equal((0, 7, ""), Format(5, 5));

            // Only the E1 area is cleared, so p1 at (5,5) keeps its note. At (3,2) the date style
            // goes back to 0, but the text is rewritten rather than emptied.
            _app.Send(new ClearLinkToCellCommand { Cell = _cell, Area = Area(2, 2, 3, 2) });
            Assert.Equal(((string)null, (string)null, "p1"), (Note(2, 2), Note(3, 2), Note(5, 5)));
            Assert.Equal((0, 7, "年   月   日"), Format(3, 2));
        }

        [Fact]
        public void LinkedCellsAndAreasBecomeVariablesAndAnAreaIsClearedWhole()
        {
            // lj (Cell) makes a cell variable and qy (Area) makes one area variable over the whole
            // range. gz (LinkAndCell) makes both a variable and a note.
            Set("lj", 1, 1);
            Set("qy", Area(2, 6, 4, 7));
            Set("gz", 8, 8);

            // The trailing "\r\n" of lj's data is dropped and "[]" is appended. gz's data already
            // ends in "[]" and is not doubled.
            Assert.Equal(("工程名称[]", "规则[]", "gz"), (_cell.FindCellVar(1, 1, 0), _cell.FindCellVar(8, 8, 0), Note(8, 8)));
            var area = CellUtils.GetAreaVarArea(_cell, "明细[]");
            Assert.Equal((2, 6, 4, 7), (area.StartCol, area.StartRow, area.EndCol, area.EndRow));

            // Clearing one cell inside the area removes the whole area variable.
            _app.Send(new ClearLinkToCellCommand { Cell = _cell, Area = Area(3, 7, 3, 7) });
            Assert.Null(CellUtils.GetAreaVarArea(_cell, "明细[]"));
            // Memo variables are left out of this comparison. The full clear below leaves no
            // variable of any type.
            Assert.Equal(new[] { "工程名称[]", "规则[]" }, CellUtils.GetVarInfos(_cell).Where(m => m.Type != VarType.Memo).Select(m => m.Name));

            _app.Send(new ClearLinkToCellCommand { Cell = _cell, Area = Area(1, 1, 8, 8) });
            Assert.Empty(CellUtils.GetVarInfos(_cell));
        }

        [Fact]
        public void FormulaTagAddsItsFormulaOnceAndOnlyForItsCategory()
        {
            var kept = new LinkModel { Note = "旧" };
            kept.Formula.Add("X{}");
            LinkUtils.SetLinkModel(_cell, new CellPosition { Col = 1, Row = 1 }, kept);

            // Setting js on (1,1) twice must not add its formula twice. js2 has the LieBiao
            // category and writes nothing, so (3,1) ends with no note.
            Set("js", Area(1, 1, 2, 1));
            Set("js", 1, 1);
            Set("js2", 3, 1);

            // The kept formula stays first, and the tag's formula is appended once.
            Assert.Equal(new[] { "X{}", "TestAverage{}" }, LinkUtils.GetCellLinkModel(_cell, 1, 1, 0).Formula);
            var added = LinkUtils.GetCellLinkModel(_cell, 2, 1, 0);
            Assert.Equal("js", added.Note);
            Assert.Equal(new[] { "TestAverage{}" }, added.Formula);
            Assert.Null(Note(3, 1));
        }

        // 下载的标记：MbForm 把服务器的值类（工程名称 a100 为 TXT）存为 Link、按编号首字母分类；链到单元格后，工程设置的填充写入工程的值
        [Fact]
        public void DownloadedProjectNameTagLinksTheCellToTheProjectsValue()
        {
            _app.Send(new ImportDataCommand
            {
                DataVersion = 2,
                TagInfos = new List<TagInfo> { Tag("a100", TagType.Link, TagCategory.A) },
                Aliases = new List<Alias>(),
                TagValues = new List<TagValue>(),
            });
            // Registers the common cell command handlers on the app's bus. This must happen before
            // FillProjectSettingCommand is sent.
            BusUtils.CommandHandlersSubscribe(_app.Data.Bus, new object[] { new DalveMex.CellCommandHandlesr.CommonCommandHandlers(_app.Data.Bus) });

            Set("a100", 2, 3);
            // Only a100 gets a value; every other tag id yields null.
            _app.Send(new FillProjectSettingCommand { Cell = _cell, AllFill = true, GetProjectTagFirstValue = id => id == "a100" ? "那云大厦" : null });

            Assert.Equal(("a100", "那云大厦"), (Note(2, 3), _cell.GetCellString(2, 3, 0)));
        }

        [Fact]
        public void UnknownCodesAndComparisonTablesChangeNothingAndOtherTypesThrow()
        {
            Set("p1", 1, 1);
            // This snapshot is taken after one real link. Both an unknown code and a TagType.None
            // tag must leave the content unchanged.
            var before = CellUtils.GetContent(_cell);
            Set("没有", Area(1, 1, 3, 3));
            Set("dz", Area(1, 1, 3, 3));
            Assert.Equal(before, CellUtils.GetContent(_cell));

            Assert.Throws<ArgumentOutOfRangeException>(() => Set("cell", 1, 1));
        }

        [Fact]
        public void ClearAllRemovesEveryLinkOnEverySheet()
        {
            // Adds sheet 1, so the area and the position on sheet 1 below exist.
            _cell.InsertSheet(1, 1);
            Set("E1", 1, 1);
            Set("lj", 2, 1);
            Set("qy", Area(1, 3, 2, 4, 1));
            // Set takes no sheet, so the command is built directly.
            _app.Send(new SetLinkToCellCommand { Cell = _cell, Position = new CellPosition { Col = 4, Row = 4, Sheet = 1 }, LinkNodeCode = "js" });
            // This variable is not made by a link, and ClearAll must keep it.
            _cell.DefineStringVar("global_data", "{}");

            _app.Send(new ClearAllLinkToCellCommand { Cell = _cell });

            Assert.Equal(((string)null, (string)null), (Note(1, 1), Note(4, 4, 1)));
            Assert.Equal(new[] { "global_data" }, CellUtils.GetVarInfos(_cell).Select(m => m.Name));
            Assert.Equal(0, _cell.GetCellDateStyle(1, 1, 0));
        }
    }
}
