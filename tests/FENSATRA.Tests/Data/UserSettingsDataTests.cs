using System;
using System.Collections.Generic;
using System.Linq;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Commands.UserSettings.Relations;
using WELMEREL.Contract.Commands.UserSettings.Settings;
using WELMEREL.Contract.Commands.UserSettings.SpecialQueries;
using WELMEREL.Contract.Commands.UserSettings.TagValues;
using Axises = WELMEREL.Contract.Commands.UserSettings.Axises;
using Parts = WELMEREL.Contract.Commands.UserSettings.Parts;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 个人设置库：部位、轴线、设置项、标记值和表格关联
    /// </summary>
    public class UserSettingsDataTests : IDisposable
    {
        private readonly DataBus _data = new DataBus();

        public void Dispose() => _data.Dispose();

        /// <summary>
        /// Every relation saved here uses province 11 and profession 2. The first target gets a
        /// null DateDiffer and each later one gets its index (1, 2, …).
        /// </summary>
        private void SaveRelation(string uri, string name, params string[] targets)
        {
            _data.Send(new AddOrSaveRelationCommand
            {
                MainInfoUri = uri,
                MainInfoName = name,
                ProvinceId = 11,
                ProfessionId = 2,
                RelationItems = targets.Select((m, i) => new AddOrSaveRelationCommand.RelationItemModel { InfoUri = m, FolderName = "夹" + m, DateDiffer = i == 0 ? (int?)null : i }).ToList()
            });
        }

        [Fact]
        public void PartsAreCreatedUpdatedAndDeleted()
        {
            // Starting one second back allows for clock resolution when checking the creation
            // time.
            var before = DateTime.Now.AddSeconds(-1);
            var id = _data.Send(new Parts.CreateCommand { Name = "部位", Content = "一层" }).ReturnId;
            var other = _data.Send(new Parts.CreateCommand { Name = "部位2", Content = "二层" }).ReturnId;
            var created = _data.Send(new QueryPartsCommand()).ReturnData.Single(m => m.Id == id);
            Assert.Equal(("部位", "一层"), (created.Name, created.Content));
            Assert.InRange(created.CreateDateTime, before, DateTime.Now);

            _data.Send(new Parts.UpdateCommand { Id = id, Name = "部位1", Content = "一层梁" });
            var part = _data.Send(new QueryPartsCommand()).ReturnData.Single(m => m.Id == id);
            // The test expects a part update to leave UpdateDateTime unchanged, unlike axes below.
            Assert.Equal(("部位1", "一层梁", created.UpdateDateTime), (part.Name, part.Content, part.UpdateDateTime));

            _data.Send(new Parts.DeleteCommand { Id = id });
            Assert.Equal(new[] { other }, _data.Send(new QueryPartsCommand()).ReturnData.Select(m => m.Id));
        }

        [Fact]
        public void AxisesAreCreatedUpdatedAndDeleted()
        {
            Assert.Empty(_data.Send(new QueryAxisesCommand()).ReturnData);
            var id = _data.Send(new Axises.CreateCommand { Name = "轴线", Content = "A-B" }).ReturnId;
            var created = _data.Send(new QueryAxisesCommand()).ReturnData.Single();

            // The pause makes the update time strictly later than the creation time.
            System.Threading.Thread.Sleep(20);
            _data.Send(new Axises.UpdateCommand { Id = id, Name = "轴线1", Content = "1-2" });
            var axis = _data.Send(new QueryAxisesCommand()).ReturnData.Single();
            Assert.Equal((id, "轴线1", "1-2", created.CreateDateTime), (axis.Id, axis.Name, axis.Content, axis.CreateDateTime));
            Assert.True(axis.UpdateDateTime > created.UpdateDateTime);

            _data.Send(new Axises.DeleteCommand { Id = id });
            Assert.Empty(_data.Send(new QueryAxisesCommand()).ReturnData);
        }

        [Fact]
        public void SettingsAndTagValuesAreUpserted()
        {
            Assert.Empty(_data.Send(new QuerySettingsCommand()).ReturnDate);
            _data.Send(new SaveSettingCommand { Key = "a", Value = "1" });
            _data.Send(new SaveSettingCommand { Key = "a", Value = "2" });
            // "A" overwrites "a", so setting keys ignore case, and the key still reads back as
            // "a".
            _data.Send(new SaveSettingsCommand { Settings = new Dictionary<string, string> { { "b", "3" }, { "A", "4" } } });
            var settings = _data.Send(new QuerySettingsCommand()).ReturnDate;
            Assert.Equal(new[] { "a=4", "b=3" }, settings.Select(m => m.Key + "=" + m.Value).OrderBy(m => m));

            _data.Send(new SetTagValueCommand { TagId = "t1", Content = "x" });
            _data.Send(new SetTagValueCommand { TagId = "t1", Content = "y" });
            _data.Send(new SetTagValueCommand { TagId = "t2", Content = "z" });
            Assert.Equal(new[] { "t1=y", "t2=z" }, _data.Send(new QueryTagValuesCommand()).ReturnList.Select(m => m.TagId + "=" + m.Content).OrderBy(m => m));
        }

        [Fact]
        public void RelationsAreSavedReplacedAndCleared()
        {
            // With no relations saved, both queries return null rather than an empty list.
            Assert.Null(_data.Send(new QueryRelationInfosByUriCommand { InfoUri = "MB:表一" }).ReturnList);
            Assert.Null(_data.Send(new QueryAllRelationDataCommand()).ReturnData);

            SaveRelation("MB:表一", "表一", "MB:旧");
            // Saving again for the same Uri replaces its targets, so "MB:旧" disappears.
            SaveRelation("MB:表一", "表一", "MB:表二", "MB:表三");
            SaveRelation("MB:表四", "表四", "MB:表一");

            var items = _data.Send(new QueryRelationInfosByUriCommand { InfoUri = "MB:表一" }).ReturnList;
            // Items keep the order they were saved in. 表二, saved first, has an empty DateDiffer
            // and 表三 has 1.
            Assert.Equal(new[] { "MB:表二:夹MB:表二:", "MB:表三:夹MB:表三:1" }, items.Select(m => $"{m.InfoUri}:{m.FolderName}:{m.DateDiffer}"));

            var relations = _data.Send(new QueryRelationsByProvinceProfessionCommand { ProvinceId = 11, ProfessionId = 2 }).ReturnList;
            Assert.Equal(new[] { "表一", "表四" }, relations.Select(m => m.Name).OrderBy(m => m));
            var one = _data.Send(new GetRelationCommand { Id = relations.Single(m => m.Name == "表一").Id }).ReturnInfo;
            Assert.Equal(("MB:表一", 11, 2, 1), (one.MbUri, one.ProvinceId, one.ProfessionId, one.SortNo));
            // A different profession finds nothing, so the filter uses both ids.
            Assert.Empty(_data.Send(new QueryRelationsByProvinceProfessionCommand { ProvinceId = 11, ProfessionId = 3 }).ReturnList);

            var all = _data.Send(new QueryAllRelationDataCommand()).ReturnData.OrderBy(m => m.Name).ToList();
            Assert.Equal(new[] { "表一:MB:表二,MB:表三", "表四:MB:表一" }, all.Select(m => m.Name + ":" + string.Join(",", m.Items.Select(i => i.MbUri))));

            // Saving with no targets removes the relation itself. Its Uri query is null again, and
            // 表一 leaves the province list.
            SaveRelation("MB:表一", "表一");
            Assert.Null(_data.Send(new QueryRelationInfosByUriCommand { InfoUri = "MB:表一" }).ReturnList);
            Assert.Equal(new[] { "表四" }, _data.Send(new QueryRelationsByProvinceProfessionCommand { ProvinceId = 11, ProfessionId = 2 }).ReturnList.Select(m => m.Name));
        }
    }
}
