/*
 * Round-trips a data package between two AppBus instances, each with its own data folder. The
 * constructor fills the source with one item of each user and system data kind, and runs the
 * template-sample table upgrade on both buses. Export writes all of it to a package file. Import
 * reads that file into the target, either overwriting repeated names or renaming them. Parts and
 * Infos turn target data into sorted strings that the tests compare. Dispose clears recorded temp
 * items on both buses before disposing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NY.Common.Utils;
using WELMEREL.AppContract.Commands.AppSetting;
using WELMEREL.AppContract.Commands.Common;
using WELMEREL.AppContract.Commands.DratebexPackages;
using WELMEREL.Contract.Commands.UserSettings.Queries;
using WELMEREL.Contract.Commands.UserSettings.Relations;
using WELMEREL.Contract.Commands.UserSettings.SpecialQueries;
using WELMEREL.Contract.Commands.UserTables.Infos;
using WELMEREL.Contract.Commands.UserTables.Queries;
using WELMEREL.Contract.Entities.Fbfxs;
using WELMEREL.Contract.Entities.Tags;
using WELMEREL.Contract.Entities.UserTables;
using Xunit;
using Axises = WELMEREL.Contract.Commands.UserSettings.Axises;
using Fbfxs = WELMEREL.Contract.Commands.Fbfxs;
using Parts = WELMEREL.Contract.Commands.UserSettings.Parts;
using Tags = WELMEREL.Contract.Commands.Tags;
using TemplateLies = WELMEREL.Contract.Commands.TemplateUserLies;
using UserTableLies = WELMEREL.Contract.Commands.UserTables.Lies;

namespace FENSATRA.Tests.App
{
    /// <summary>
    /// 数据包：导出个人设置、轴线、部位、关联、个人表格、模板样例、标记和分部分项，导入到另一份数据目录后读回
    /// </summary>
    public class PackageTests : IDisposable
    {
        /// <summary>
        /// The two buses stand in for two separate installations. Data passes between them only
        /// through the package file.
        /// </summary>
        private readonly AppBus _source = new AppBus();
        private readonly AppBus _target = new AppBus();
        private readonly string _package;

        public PackageTests()
        {
            // xUnit builds a new instance for each test, so every test starts with fresh buses and
            // writes its own package at this path.
            _package = IOUtils.PathCombine(_source.Data.Folder, "包.inyb");
            // These four values are read back from the target after import, in the first test.
            _source.Send(new SaveAppSettingCommand { TableFont = "宋体", BackFileKeepDays = 7, RandomPassPercentStart = 80, RandomPassPercentEnd = 95 });
            _source.Send(new Axises.CreateCommand { Name = "轴线", Content = "A-B" });
            _source.Send(new Parts.CreateCommand { Name = "部位", Content = "一层" });
            _source.Send(new AddOrSaveRelationCommand
            {
                MainInfoUri = "MB:表一", MainInfoName = "表一", ProvinceId = 11, ProfessionId = 2,
                RelationItems = new List<AddOrSaveRelationCommand.RelationItemModel> { new AddOrSaveRelationCommand.RelationItemModel { InfoUri = "MB:表二", FolderName = "夹", DateDiffer = 1 } }
            });
            // The folder's parent id "1" reads back in Infos as the root named 我的表格. The table
            // goes inside this folder, with one byte of cell content that the first test compares
            // after import.
            _source.Send(new AddInfoCommand { Id = "f", ParentId = "1", Name = "目录", InfoType = InfoType.Folder, SortNo = 1 });
            _source.Send(new AddInfoCommand { Id = "t", ParentId = "f", Name = "表", InfoType = InfoType.Table, SortNo = 2, CellContent = new byte[] { 1 } });
            // This user sample hangs off table "t". After import it must point at the imported
            // table's id.
            _source.Send(new UserTableLies.AddLiCommand { Id = "l", InfoId = "t", Name = "样", SortNo = 1, CellContent = new byte[] { 2 } });
            _source.Send(new TemplateLies.CheckUpgradeTable1Command());
            // The server id 42 must survive the import. The second test shows that importing twice
            // still leaves a single sample.
            _source.Send(new TemplateLies.AddLiCommand { MbUri = "MB:表一", Name = "样例", SortNo = 1, DrateBexLiId = 42, CellContent = new byte[] { 3 } });
            // Tag data version 3. The third test gives the target the same version, so the package
            // is not newer there and its tags are skipped.
            _source.Send(new Tags.ImportDataCommand
            {
                DataVersion = 3,
                TagInfos = new List<TagInfo> { new TagInfo { Id = "a1", Name = "工程", Category = TagCategory.A, Type = TagType.Link } },
                Aliases = new List<Alias> { new Alias { TagId = "a1", ProvinceId = 11, Name = "项目" } },
                TagValues = new List<TagValue> { new TagValue { TagId = "a1", Content = "默认" } },
            });
            // Fbfx data version 2. The third test gives the target version 9, so these fbfx rows
            // are not imported there.
            _source.Send(new Fbfxs.ImportDataCommand { DataVersion = 2, FbfxInfos = new List<FbfxInfo> { new FbfxInfo { Id = "x", Name = "地基", Number = "01", FenBuName = "基础", ProvinceId = 11, SortNo = 1 } } });
            _target.Send(new TemplateLies.CheckUpgradeTable1Command());
        }

        public void Dispose()
        {
            // 导出导入用的临时文件夹在系统临时目录，由记录清理
            _source.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now });
            // Each bus records its own temp items, so both buses are cleared, and both before they
            // are disposed.
            _target.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now });
            _source.Dispose();
            _target.Dispose();
        }

        // 在测试里导出：出错时 Dispose 照样清理
        private void Export()
        {
            // All eight kinds are exported. Project and template content is not requested, so the
            // package listing reports those two parts as null.
            _source.Send(new ExportCommand
            {
                Creator = "张三", OutputPakcageFileName = _package,
                UserSetting = true, UserAxis = true, UserPart = true, UserRelation = true, UserTable = true, UserLi = true, SystemTag = true, SystemFbfx = true,
            });
        }

        /// <summary>
        /// Returns what the import changed. overrideRepeated decides whether an item whose name
        /// already exists in the target replaces the old data or is added under a numbered name.
        /// </summary>
        private ImportCommand.ResultModel Import(bool overrideRepeated)
        {
            return _target.Send(new ImportCommand
            {
                InputPakcageFileName = _package, UserDataRepeatOverride = overrideRepeated,
                UserSetting = true, UserAxis = true, UserPart = true, UserRelation = true, UserTable = true, UserLi = true, SystemTag = true, SystemFbfx = true,
            }).ReturnResult;
        }

        /// <summary>
        /// Each part becomes "Name=Content", and the list is sorted, so the asserts do not depend
        /// on storage order.
        /// </summary>
        private string[] Parts() => _target.Send(new QueryPartsCommand()).ReturnData.Select(m => m.Name + "=" + m.Content).OrderBy(m => m).ToArray();

        /// <summary>
        /// Renders each non-root info as "parent name/own name". If the parent is missing from the
        /// list, its id is used instead. Roots (null ParentId) are left out. For example, folder 目录
        /// under the root gives "我的表格/目录".
        /// </summary>
        private string[] Infos()
        {
            var infos = _target.Send(new QueryInfosCommand()).ReturnList;
            return infos.Where(m => m.ParentId != null).Select(m => (infos.Find(p => p.Id == m.ParentId)?.Name ?? m.ParentId) + "/" + m.Name).OrderBy(m => m).ToArray();
        }

        [Fact]
        public void ExportedDataIsListedAndImportedIntoAnotherDataFolder()
        {
            Export();
            // The package is listed through the target bus, straight from the file, before
            // anything is imported.
            var list = _target.Send(new GetPackageDataListCommand { ZipFileName = _package }).ReturnData;
            Assert.Equal((true, true, true, true, true, true, true, true), (list.UserSetting, list.UserAxis, list.UserPart, list.UserRelation, list.UserTable, list.UserLi, list.SystemTag, list.SystemFbfx));
            Assert.Equal((null, null), (list.ProjectNames, list.Templates));

            var result = Import(false);
            // User data counts as changed. The project and template flags stay false because the
            // package has neither.
            Assert.Equal((true, false, false), (result.UserInfoChanged, result.ProjectChanged, result.TemplateChanged));

            var setting = _target.Send(new GetAppSettingCommand()).ReturnSetting;
            Assert.Equal(("宋体", 7, 80, 95), (setting.TableFont, setting.BackFileKeepDays, setting.RandomPassPercentStart, setting.RandomPassPercentEnd));
            Assert.Equal(new[] { "轴线=A-B" }, _target.Send(new QueryAxisesCommand()).ReturnData.Select(m => m.Name + "=" + m.Content));
            Assert.Equal(new[] { "部位=一层" }, Parts());
            var relation = _target.Send(new QueryAllRelationDataCommand()).ReturnData.Single();
            Assert.Equal(("MB:表一", "表一", 11, 2), (relation.MbUri, relation.Name, relation.ProvinceId, relation.ProfessionId));
            Assert.Equal(new[] { "MB:表二:夹:1" }, relation.Items.Select(m => $"{m.MbUri}:{m.FolderName}:{m.DateDiffer}"));

            Assert.Equal(new[] { "我的表格/目录", "目录/表" }, Infos());
            // The table is found by name, and the id it received is used to fetch its content. The
            // check therefore holds whether ids are kept or reassigned.
            var table = _target.Send(new QueryInfosCommand()).ReturnList.Single(m => m.Name == "表");
            Assert.Equal(new byte[] { 1 }, _target.Send(new GetInfoCellContentCommand { Id = table.Id }).ReturnContent);
            var li = _target.Send(new QueryLiesCommand()).ReturnList.Single();
            // The imported user sample is linked to the imported table's id.
            Assert.Equal((table.Id, "样"), (li.InfoId, li.Name));
            var sample = _target.Send(new TemplateLies.Specials.QueryLiesCommand()).ReturnList.Single();
            Assert.Equal(("MB:表一", "样例", (int?)42), (sample.MbUri, sample.Name, sample.DrateBexLiId));

            Assert.Equal(3, _target.Send(new Tags.Queries.GetDataVersionCommand()).ReturnValue);
            Assert.Equal(new[] { "a1:工程" }, _target.Send(new Tags.Queries.QueryTagsCommand()).ReturnList.Select(m => m.Id + ":" + m.Name));
            Assert.Equal("项目", _target.Send(new Tags.Queries.QueryAliasCommand()).ReturnList.Single().Name);
            Assert.Equal("默认", _target.Send(new Tags.Queries.GetTagValueCommand { TagId = "a1" }).ReturnValue);
            Assert.Equal(2, _target.Send(new Fbfxs.Queries.GetDataVersionCommand()).ReturnValue);
            var fbfx = _target.Send(new Fbfxs.Specials.QueryFbfxesCommand()).ReturnList.Single();
            Assert.Equal(("x", "地基", "01", "基础", 11), (fbfx.Id, fbfx.Name, fbfx.Number, fbfx.FenBuName, fbfx.ProvinceId));

            // 导出的临时文件夹和三个临时库都记下了
            Assert.Equal(4, _source.Send(new ClearTempFileOrFolderCommand { MaxDate = DateTime.Now }).ReturnClearAmount);
        }

        [Fact]
        public void RepeatedNamesAreRenamedOrOverwrittenAndServerSamplesAddedOnce()
        {
            // The target already holds a part and a root folder with the same names the package
            // brings. This forces the repeated-name handling.
            _target.Send(new Parts.CreateCommand { Name = "部位", Content = "旧" });
            _target.Send(new AddInfoCommand { Id = "old", ParentId = "1", Name = "目录", InfoType = InfoType.Folder, SortNo = 1 });
            Export();

            Import(false);
            // Without override, the incoming part becomes 部位(1) and the folder becomes 目录(1). The
            // table follows its renamed folder, and the old entries keep their content.
            Assert.Equal(new[] { "部位(1)=一层", "部位=旧" }, Parts());
            Assert.Equal(new[] { "我的表格/目录", "我的表格/目录(1)", "目录(1)/表" }, Infos());

            Import(true);
            // With override, the existing 部位 takes the package content 一层, and the existing folder
            // 目录 now also holds a table. The items renamed by the first import stay.
            Assert.Equal(new[] { "部位(1)=一层", "部位=一层" }, Parts());
            Assert.Equal(new[] { "我的表格/目录", "我的表格/目录(1)", "目录(1)/表", "目录/表" }, Infos());
            // The axis and the server sample were already present after the first import, and a
            // second import adds neither again.
            Assert.Equal(new[] { "轴线=A-B" }, _target.Send(new QueryAxisesCommand()).ReturnData.Select(m => m.Name + "=" + m.Content));
            Assert.Single(_target.Send(new TemplateLies.Specials.QueryLiesCommand()).ReturnList);
        }

        [Fact]
        public void SystemDataIsOnlyImportedWhenThePackageIsNewer()
        {
            // The target's tag version equals the package's 3. Because the package is not newer,
            // only the local tag b1 remains.
            _target.Send(new Tags.ImportDataCommand { DataVersion = 3, TagInfos = new List<TagInfo> { new TagInfo { Id = "b1", Name = "本地", Category = TagCategory.B, Type = TagType.None } }, Aliases = new List<Alias>(), TagValues = new List<TagValue>() });
            // The local fbfx version 9 is higher than the package's 2, so only the local row y
            // remains.
            _target.Send(new Fbfxs.ImportDataCommand { DataVersion = 9, FbfxInfos = new List<FbfxInfo> { new FbfxInfo { Id = "y", Name = "本地", ProvinceId = 11, SortNo = 1 } } });

            Export();
            Import(false);
            Assert.Equal(new[] { "b1" }, _target.Send(new Tags.Queries.QueryTagsCommand()).ReturnList.Select(m => m.Id));
            Assert.Equal(new[] { "y" }, _target.Send(new Fbfxs.Specials.QueryFbfxesCommand()).ReturnList.Select(m => m.Id));
        }
    }
}
