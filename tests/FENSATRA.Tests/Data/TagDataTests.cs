using System;
using System.Collections.Generic;
using System.Linq;
using WELMEREL.Contract.Commands.Tags;
using WELMEREL.Contract.Commands.Tags.Queries;
using WELMEREL.Contract.Entities.Tags;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 标记库：导入整体替换三张表并记下数据版本，各查询读回导入的内容
    /// </summary>
    public class TagDataTests : IDisposable
    {
        private readonly DataBus _data = new DataBus();

        public void Dispose() => _data.Dispose();

        /// <summary>
        /// The alias and the value are attached to the first tag, so at least one tag must be
        /// passed or tags[0] throws.
        /// </summary>
        private void Import(int version, params TagInfo[] tags)
        {
            _data.Send(new ImportDataCommand
            {
                DataVersion = version,
                TagInfos = tags.ToList(),
                Aliases = new List<Alias> { new Alias { TagId = tags[0].Id, ProvinceId = 11, Name = "别名" + version } },
                TagValues = new List<TagValue> { new TagValue { TagId = tags[0].Id, Content = "值" + version } },
            });
        }

        [Fact]
        public void BlankTagDbIsEmptyAtVersion0()
        {
            // A blank tag library reports data version 0, and lookups of unknown ids give null.
            Assert.Equal(0, _data.Send(new GetDataVersionCommand()).ReturnValue);
            Assert.Empty(_data.Send(new QueryTagsCommand()).ReturnList);
            Assert.Empty(_data.Send(new QueryAliasCommand()).ReturnList);
            Assert.Null(_data.Send(new GetTagCommand { Id = "x" }).ReturnInfo);
            Assert.Null(_data.Send(new GetTagValueCommand { TagId = "x" }).ReturnValue);
        }

        [Fact]
        public void ImportReplacesTagsAliasesValuesAndVersion()
        {
            Import(3, new TagInfo { Id = "old", Name = "旧", Category = TagCategory.A, Type = TagType.Cell });
            Import(5, new TagInfo { Id = "t1", ParentId = "p", Name = "工程名称", Data = "d", Category = TagCategory.LieBiao, Type = TagType.LinkAndCell },
                new TagInfo { Id = "t2", Name = "日期", Category = TagCategory.B, Type = TagType.None });

            Assert.Equal(5, _data.Send(new GetDataVersionCommand()).ReturnValue);
            Assert.Equal(new[] { "t1", "t2" }, _data.Send(new QueryTagsCommand()).ReturnList.Select(m => m.Id).OrderBy(m => m));
            // "T1" finds "t1", so tag id lookup ignores case, and the stored id comes back as
            // "t1".
            var t1 = _data.Send(new GetTagCommand { Id = "T1" }).ReturnInfo;
            Assert.Equal(("t1", "p", "工程名称", "d", TagCategory.LieBiao, TagType.LinkAndCell), (t1.Id, t1.ParentId, t1.Name, t1.Data, t1.Category, t1.Type));
            var alias = _data.Send(new QueryAliasCommand()).ReturnList.Single();
            // Only the version-5 alias remains; the import replaced aliases along with tags.
            Assert.Equal(("t1", 11, "别名5"), (alias.TagId, alias.ProvinceId, alias.Name));
            Assert.Equal("值5", _data.Send(new GetTagValueCommand { TagId = "t1" }).ReturnValue);
            Assert.Equal(new[] { "t1" }, _data.Send(new QueryTagValuesCommand()).ReturnList.Select(m => m.TagId));
        }

        [Fact]
        public void ImportWithoutTagsKeepsTheData()
        {
            Import(2, new TagInfo { Id = "t1", Name = "工程名称", Category = TagCategory.A, Type = TagType.Cell });
            // An empty TagInfos list and a null one (next line) are both ignored. Data and version
            // stay at 2, unlike the Fbfx import, which clears on null.
            _data.Send(new ImportDataCommand { DataVersion = 9, TagInfos = new List<TagInfo>() });
            _data.Send(new ImportDataCommand { DataVersion = 9 });

            Assert.Equal(2, _data.Send(new GetDataVersionCommand()).ReturnValue);
            Assert.Single(_data.Send(new QueryTagsCommand()).ReturnList);
        }
    }
}
