using System;
using System.Collections.Generic;
using System.Linq;
using NY.Cell;
using NY.Cell.Models;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DataProxy.FbfxData;
using WELMEREL.AppContract.Commands.DataProxy.TagData;
using WELMEREL.Cell.Link;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.Tags;
using Xunit;
using CommonFullName = WELMEREL.AppContract.Commands.Common.GetTagFullNameCommand;
using FbfxImport = WELMEREL.Contract.Commands.Fbfxs.ImportDataCommand;
using ProxyFullName = WELMEREL.AppContract.Commands.DataProxy.TagData.GetTagFullNameCommand;
using TagImport = WELMEREL.Contract.Commands.Tags.ImportDataCommand;
using UserTagValues = WELMEREL.Contract.Commands.UserSettings.Queries.QueryTagValuesCommand;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 标记数据代理：标记、别名和默认值取自标记库，用户值存入个人设置库并优先；全名按层级和省份别名拼出
    /// </summary>
    public class DataProxyTests : IDisposable
    {
        private readonly AppBus _app = new AppBus();

        public DataProxyTests()
        {
            // E3's ParentId "gone" names no imported tag, so its path is built without that
            // parent.
            _app.Send(new TagImport
            {
                DataVersion = 1,
                TagInfos = new List<TagInfo>
                {
                    new TagInfo { Id = "a1", Name = "工程", Category = TagCategory.A, Type = TagType.None },
                    new TagInfo { Id = "a2", ParentId = "a1", Name = "名称", Category = TagCategory.A, Type = TagType.Link },
                    new TagInfo { Id = "E3", ParentId = "gone", Name = "日期", Category = TagCategory.E, Type = TagType.Link },
                    new TagInfo { Id = "x9", Name = "其他", Category = TagCategory.LingTi, Type = TagType.Link },
                },
                Aliases = new List<Alias> { new Alias { TagId = "a2", ProvinceId = 11, Name = "工程名" }, new Alias { TagId = "a1", ProvinceId = 12, Name = "项目" } },
                TagValues = new List<TagValue> { new TagValue { TagId = "a2", Content = "默认" } },
            });
        }

        public void Dispose() => _app.Dispose();

        private string UserValue(string tagId)
        {
            return _app.Send(new GetUserTagValueCommand { TagId1 = tagId }).ReturnValue;
        }

        [Fact]
        public void TagsAndAliasesComeFromTheTagStore()
        {
            // Ordering by lower case puts "E3" between "a2" and "x9".
            Assert.Equal(new[] { "a1", "a2", "E3", "x9" }, _app.Send(new GetTagInfosCommand()).ReturnList.Select(m => m.Id).OrderBy(m => m.ToLower()));
            var a2 = _app.Send(new GetTagInfoCommand { TagId = "a2" }).ReturnTagInfo;
            Assert.Equal(("a1", "名称", TagType.Link), (a2.ParentId, a2.Name, a2.Type));
            Assert.Null(_app.Send(new GetTagInfoCommand { TagId = "没有" }).ReturnTagInfo);

            Assert.Equal(new[] { "a1:12:项目", "a2:11:工程名" }, _app.Send(new GetAliasesCommand()).ReturnList.Select(m => $"{m.TagId}:{m.ProvinceId}:{m.Name}").OrderBy(m => m));
            Assert.Equal("工程名", _app.Send(new GetAliasNameCommand { TagId = "a2", ProvinceId = 11 }).ReturnAliasName);
            // a2 has an alias only for province 11. Province 12 gets null, not another province's
            // alias.
            Assert.Null(_app.Send(new GetAliasNameCommand { TagId = "a2", ProvinceId = 12 }).ReturnAliasName);
        }

        [Fact]
        public void UserTagValuesAreStoredAndTakePrecedenceOverDefaults()
        {
            // a2 falls back to its imported default value; x9 has none, so it returns null.
            Assert.Equal(("默认", (string)null), (UserValue("a2"), UserValue("x9")));

            _app.Send(new SaveUserTagValueCommand { TagId = "a2", Value = "我的工程" });
            _app.Send(new SaveUserTagValueCommand { TagId = "x9", Value = "一" });
            // Saving twice keeps one value per tag, and the last save wins.
            _app.Send(new SaveUserTagValueCommand { TagId = "x9", Value = "二" });

            Assert.Equal(("我的工程", "二"), (UserValue("a2"), UserValue("x9")));
            Assert.Equal(new[] { "a2=我的工程", "x9=二" }, _app.Send(new UserTagValues()).ReturnList.Select(m => m.TagId + "=" + m.Content).OrderBy(m => m));
        }

        [Fact]
        public void FullNamesJoinTheTagPathWithProvinceAliases()
        {
            string Proxy(string tagId, int provinceId) => _app.Send(new ProxyFullName(tagId, provinceId)).ReturnFullName;
            string Common(string tagId, int provinceId) => _app.Send(new CommonFullName(tagId, provinceId)).ReturnFullName;

            // Province 12 aliases the parent a1, so "项目" replaces "工程". The proxy returns null for
            // an unknown or empty id. The common handler returns "" instead, and shows x9's
            // category name where the proxy gives only the tag name.
            Assert.Equal(("工程概况→工程→工程名", "工程概况→项目→名称", "其他设置→日期", "其他", (string)null, (string)null),
                (Proxy("a2", 11), Proxy("a2", 12), Proxy("E3", 11), Proxy("x9", 11), Proxy("没有", 11), Proxy("", 11)));
            Assert.Equal(("工程概况→工程→工程名", "工程概况→工程→名称", "其他设置→日期", "LingTi→其他", "", ""),
                (Common("a2", 11), Common("a2", 0), Common("E3", 11), Common("x9", 11), Common("没有", 11), Common(null, 11)));

            using (var cell = CellUtils.CreateCell())
            {
                LinkUtils.SetLinkModel(cell, new CellPosition { Col = 1, Row = 1 }, new LinkModel { Note = "a2" });
                LinkUtils.SetLinkModel(cell, new CellPosition { Col = 2, Row = 1 }, new LinkModel { Note = "a2" });
                // Column 2 has both a link and a cell variable, and the variable name wins. Column
                // 3 has neither and gives "".
                cell.DefineCellVar("变量名", 2, 1, 0);
                string Position(int col) => _app.Send(new GetPostionNameCommand(cell, new CellPosition { Col = col, Row = 1 }, 11)).ReturnName;
                Assert.Equal(("工程概况→工程→工程名", "变量名", ""), (Position(1), Position(2), Position(3)));
            }
        }

        [Fact]
        public void FbfxIsLookedUpById()
        {
            _app.Send(new FbfxImport { DataVersion = 1, FbfxInfos = new List<FbfxInfo> { new FbfxInfo { Id = "f1", Name = "地基", Number = "01", ProvinceId = 11, SortNo = 1 } } });
            Assert.Equal(("地基", "01"), (_app.Send(new GetFbfxCommand { Id = "f1" }).ReturnData.Name, _app.Send(new GetFbfxCommand { Id = "f1" }).ReturnData.Number));
            Assert.Null(_app.Send(new GetFbfxCommand { Id = "f2" }).ReturnData);
            // An empty id gives null, like an unknown id.
            Assert.Null(_app.Send(new GetFbfxCommand { Id = "" }).ReturnData);
        }
    }
}
