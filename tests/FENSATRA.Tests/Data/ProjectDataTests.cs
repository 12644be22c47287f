using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WELMEREL.Contract.Commands.Projects;
using WELMEREL.Contract.Commands.Projects.Infos;
using WELMEREL.Contract.Commands.Projects.Queries;
using WELMEREL.Contract.Commands.Projects.Relations;
using WELMEREL.Contract.Commands.Projects.Specials;
using WELMEREL.Contract.Commands.Projects.SubInfos;
using WELMEREL.Contract.Commands.Projects.TagValues;
using WELMEREL.Contract.Entities.Projects;
using Xunit;

namespace FENSATRA.Tests.Data
{
    /// <summary>
    /// 工程文件：从空白工程库开始，经总线建树、改名、移动、排序、放入回收站、彻底删除，附件、标记值和关联
    /// </summary>
    public class ProjectDataTests : IDisposable
    {
        private readonly DataBus _data = new DataBus();
        /// <summary>
        /// Db points at a fresh blank project file that the DataBus creates for each test.
        /// </summary>
        private string Db => _data.ProjectDb;

        public void Dispose() => _data.Dispose();

        /// <summary>
        /// MbUri is built as "mb:" plus the name. Type defaults to Table and cell content to null,
        /// so the caller sets only what a test checks.
        /// </summary>
        private void Add(string id, string parentId, string name, int sortNo, InfoType type = InfoType.Table, byte[] content = null)
        {
            _data.Send(new AddInfoCommand { DbPath = Db, Id = id, ParentId = parentId, Name = name, InfoType = type, SortNo = sortNo, MbUri = "mb:" + name, CellContent = content });
        }

        /// <summary>
        /// Single throws when the id is missing or repeated, so a lost or duplicated row fails the
        /// test here.
        /// </summary>
        private Info Get(string id) => _data.Send(new QueryInfosCommand { DbPath = Db }).ReturnList.Single(m => m.Id == id);

        [Fact]
        public void BlankProjectIsVersion1AndEmpty()
        {
            // A blank project file starts at database version 1, not 0.
            Assert.Equal(1, _data.Send(new GetDbVersionCommand { DbPath = Db }).ReturnValue);
            Assert.Empty(_data.Send(new QueryInfosCommand { DbPath = Db }).ReturnList);
            Assert.Empty(_data.Send(new QueryTagValuesCommand { DbPath = Db }).ReturnList);
        }

        [Fact]
        public void MissingOrForbiddenFileIsNotOpened()
        {
            var missing = Path.Combine(_data.Folder, "none.inyx");
            // Opening a path that does not exist throws, and the check that follows proves no file
            // was created.
            Assert.Throws<FileNotFoundException>(() => _data.Send(new QueryInfosCommand { DbPath = missing }));
            Assert.False(File.Exists(missing));

            // The ban is given in upper case yet blocks the original path, so file names are
            // matched ignoring case.
            _data.Send(new ApplyProjectFileForbidCommand { FileName = Db.ToUpper(), ForbidExpiration = DateTime.Now.AddMinutes(1) });
            // Assert.Throws requires the exact type, so the store must throw a plain Exception,
            // not a subclass.
            Assert.Throws<Exception>(() => _data.Send(new QueryInfosCommand { DbPath = Db }));
            // Applying the ban again with an expiration in the past lifts it.
            _data.Send(new ApplyProjectFileForbidCommand { FileName = Db, ForbidExpiration = DateTime.Now.AddMinutes(-1) });
            Assert.Empty(_data.Send(new QueryInfosCommand { DbPath = Db }).ReturnList);
        }

        [Fact]
        public void AddInfosStoresTreeAndCellContent()
        {
            Add("root", null, "工程", 1, InfoType.WholeProject);
            Add("a", "root", "表A", 2, content: new byte[] { 1, 2 });
            Add("b", "root", "表B", 1);

            var children = _data.Send(new QueryInfosByParentCommand { DbPath = Db, ParentId = "root" }).ReturnList;
            Assert.Equal(new[] { "a", "b" }, children.Select(m => m.Id).OrderBy(m => m));
            var a = children.Single(m => m.Id == "a");
            // A new info starts not deleted with no delete time.
            Assert.Equal(("表A", InfoType.Table, 2, "mb:表A", false, (DateTime?)null), (a.Name, a.InfoType, a.SortNo, a.MbUri, a.Deleted, a.DeleteDateTime));
            Assert.Equal(InfoType.WholeProject, Get("root").InfoType);
            Assert.Equal(new byte[] { 1, 2 }, _data.Send(new GetInfoCellContentCommand { DbPath = Db, Id = "a" }).ReturnContent);
            // An info added without content reads back null.
            Assert.Null(_data.Send(new GetInfoCellContentCommand { DbPath = Db, Id = "b" }).ReturnContent);

            _data.Send(new UpdateInfoCellContentCommand { DbPath = Db, Id = "b", CellContent = new byte[] { 9 } });
            var contents = _data.Send(new GetInfoCellContentsCommand { DbPath = Db }).ReturnContents;
            // The map also holds root, which has no content, so it has one entry per info (3), not
            // one per non-null cell.
            Assert.Equal(new byte[] { 9 }, contents["b"]);
            Assert.Equal(3, contents.Count);
        }

        [Fact]
        public void RenameMoveAndRenumberInfos()
        {
            Add("root", null, "工程", 1, InfoType.WholeProject);
            Add("f", "root", "目录", 1, InfoType.Folder);
            Add("a", "root", "表A", 2);
            Add("b", "root", "表B", 3);

            _data.Send(new UpdateNameCommand { DbPath = Db, Id = "a", Name = "表A2" });
            _data.Send(new UpdateInfoPropertyCommand { DbPath = Db, Id = "b", Name = "表B2", InfoType = InfoType.Jian, FbfxId = "fx1" });
            _data.Send(new UpdateInfoParentCommand { DbPath = Db, Id = "a", ParentId = "f" });
            _data.Send(new UpdateInfoSortNoCommand { DbPath = Db, Id = "a", SortNo = 7 });
            // The batch touches only the listed ids, so a keeps the 7 set just before.
            _data.Send(new UpdateInfosSortNoCommand { DbPath = Db, IdAndSorts = new Dictionary<string, int> { { "f", 5 }, { "b", 4 } } });

            Assert.Equal(("表A2", "f", 7), (Get("a").Name, Get("a").ParentId, Get("a").SortNo));
            Assert.Equal(("表B2", InfoType.Jian, "fx1", 4), (Get("b").Name, Get("b").InfoType, Get("b").FbfxId, Get("b").SortNo));
            Assert.Equal(5, Get("f").SortNo);
            Assert.Equal(new[] { "a" }, _data.Send(new QueryInfosByParentCommand { DbPath = Db, ParentId = "f" }).ReturnList.Select(m => m.Id));
        }

        [Fact]
        public void TrashAndRestoreInfosAndSubInfos()
        {
            Add("a", null, "表A", 1);
            Add("b", null, "表B", 2);
            _data.Send(new AddSubInfoCommand { DbPath = Db, Id = "s", InfoId = "a", Name = "附件", SubInfoType = SubInfoType.File, SortNo = 1 });
            // A fixed time lets the stored delete time be compared exactly.
            var when = new DateTime(2024, 5, 6, 7, 8, 9);

            _data.Send(new UpdateInfoDeleteStatusCommand { DbPath = Db, Id = "a", DeleteStatus = true, DeleteDateTime = when });
            _data.Send(new UpdateSubInfoDeleteStatusCommand { DbPath = Db, Id = "s", DeleteStatus = true, DeleteDateTime = when });
            var deleted = _data.Send(new QueryDeletedInfosCommand { DbPath = Db }).ReturnList;
            Assert.Equal(("a", true, (DateTime?)when), (deleted.Single().Id, deleted.Single().Deleted, deleted.Single().DeleteDateTime));
            Assert.Equal(when, _data.Send(new QueryDeletedSubInfosCommand { DbPath = Db }).ReturnSubInfos.Single().DeleteDateTime);

            // Restoring needs DeleteStatus false together with a null time; both are checked as
            // cleared.
            _data.Send(new UpdateInfoDeleteStatusCommand { DbPath = Db, Id = "a", DeleteStatus = false, DeleteDateTime = null });
            _data.Send(new UpdateSubInfoDeleteStatusCommand { DbPath = Db, Id = "s", DeleteStatus = false, DeleteDateTime = null });
            Assert.Empty(_data.Send(new QueryDeletedInfosCommand { DbPath = Db }).ReturnList);
            Assert.Empty(_data.Send(new QueryDeletedSubInfosCommand { DbPath = Db }).ReturnSubInfos);
            Assert.Equal((false, (DateTime?)null), (Get("a").Deleted, Get("a").DeleteDateTime));
            Assert.False(_data.Send(new GetSubInfoCommand { DbPath = Db, Id = "s" }).ReturnInfo.Deleted);
        }

        [Fact]
        public void PurgeRemovesInfoContentAndRelationsBothWays()
        {
            Add("a", null, "表A", 1, content: new byte[] { 1 });
            Add("b", null, "表B", 2);
            Add("c", null, "表C", 3);
            // The relations are a→b, c→a and b→c, so a is a source once and a target once.
            _data.Send(new AddRelationCommand { DbPath = Db, InfoId = "a", Relations = new List<AddRelationCommand.RelationItem> { new AddRelationCommand.RelationItem { InfoId = "b", SortNo = 1 } } });
            _data.Send(new AddRelationCommand { DbPath = Db, InfoId = "c", Relations = new List<AddRelationCommand.RelationItem> { new AddRelationCommand.RelationItem { InfoId = "a", SortNo = 1 } } });
            _data.Send(new AddRelationCommand { DbPath = Db, InfoId = "b", Relations = new List<AddRelationCommand.RelationItem> { new AddRelationCommand.RelationItem { InfoId = "c", SortNo = 1 } } });

            // Deleting a removes its row, its cell content and every relation where a is either
            // side, leaving only b→c.
            _data.Send(new DeleteInfoCommand { DbPath = Db, Id = "a" });

            Assert.Equal(new[] { "b", "c" }, _data.Send(new QueryInfosCommand { DbPath = Db }).ReturnList.Select(m => m.Id).OrderBy(m => m));
            Assert.Null(_data.Send(new GetInfoCellContentCommand { DbPath = Db, Id = "a" }).ReturnContent);
            Assert.False(_data.Send(new GetInfoCellContentsCommand { DbPath = Db }).ReturnContents.ContainsKey("a"));
            var left = _data.Send(new QueryInfoRelationsCommand { DbPath = Db }).ReturnRelations.Single();
            Assert.Equal(("b", "c"), (left.InfoId, left.RelationInfoId));
        }

        [Fact]
        public void AttachmentsAreAddedRenamedRenumberedAndDeleted()
        {
            Add("a", null, "表A", 1);
            _data.Send(new AddSubInfoCommand { DbPath = Db, Id = "s1", InfoId = "a", Name = "照片", SubInfoType = SubInfoType.MultimediaFile, FilePath = @"img\1.jpg", SortNo = 1, CellContent = new byte[] { 3 } });
            // One command both replaces a's cell content and adds sub-info s2.
            _data.Send(new BatchUpdateInfoAndAddSubInfoCommand
            {
                DbPath = Db,
                UpdateInfos = new List<BatchUpdateInfoAndAddSubInfoCommand.InfoModel> { new BatchUpdateInfoAndAddSubInfoCommand.InfoModel { Id = "a", CellContent = new byte[] { 8 } } },
                AddSubInfos = new List<BatchUpdateInfoAndAddSubInfoCommand.SubInfoModel> { new BatchUpdateInfoAndAddSubInfoCommand.SubInfoModel { Id = "s2", InfoId = "a", Name = "报验单", SubInfoType = SubInfoType.Bao, SortNo = 2, CellContent = new byte[] { 4 } } },
            });

            var s1 = _data.Send(new GetSubInfoCommand { DbPath = Db, Id = "s1" }).ReturnInfo;
            Assert.Equal(("a", "照片", SubInfoType.MultimediaFile, @"img\1.jpg", 1, false), (s1.InfoId, s1.Name, s1.SubInfoType, s1.FilePath, s1.SortNo, s1.Deleted));
            Assert.Equal(new byte[] { 8 }, _data.Send(new GetInfoCellContentCommand { DbPath = Db, Id = "a" }).ReturnContent);
            Assert.Equal(new byte[] { 4 }, _data.Send(new GetSubInfoCellContentCommand { DbPath = Db, Id = "s2" }).ReturnContent);
            Assert.Equal(SubInfoType.Bao, _data.Send(new GetSubInfoCommand { DbPath = Db, Id = "s2" }).ReturnInfo.SubInfoType);

            _data.Send(new UpdateSubInfoNameCommand { DbPath = Db, Id = "s1", Name = "照片2" });
            _data.Send(new UpdateSubInfoSortNoCommand { DbPath = Db, Id = "s1", SortNo = 9 });
            _data.Send(new UpdateSubInfoCellContentCommand { DbPath = Db, Id = "s1", CellContent = new byte[] { 5 } });
            s1 = _data.Send(new GetSubInfoCommand { DbPath = Db, Id = "s1" }).ReturnInfo;
            Assert.Equal(("照片2", 9), (s1.Name, s1.SortNo));
            Assert.Equal(new byte[] { 5 }, _data.Send(new GetSubInfoCellContentCommand { DbPath = Db, Id = "s1" }).ReturnContent);

            // Deleting s1 removes its row and its content, leaving s2 as the only sub-info of a.
            _data.Send(new DeleteSubInfoCommand { DbPath = Db, Id = "s1" });
            Assert.Equal(new[] { "s2" }, _data.Send(new QuerySubInfosByInfoCommand { DbPath = Db, InfoId = "a" }).ReturnSubInfos.Select(m => m.Id));
            Assert.Single(_data.Send(new QuerySubInfosCommand { DbPath = Db }).ReturnSubInfos);
            Assert.Null(_data.Send(new GetSubInfoCellContentCommand { DbPath = Db, Id = "s1" }).ReturnContent);
            Assert.Null(_data.Send(new GetSubInfoCommand { DbPath = Db, Id = "s1" }).ReturnInfo);
        }

        [Fact]
        public void TagValuesAndProvinceProfessionAreUpserted()
        {
            Assert.Null(_data.Send(new GetTagValueCommand { DbPath = Db, TagId = "t1" }).ReturnValue);
            _data.Send(new SetTagValueCommand { DbPath = Db, TagId = "t1", Content = "一" });
            _data.Send(new SetTagValueCommand { DbPath = Db, TagId = "t1", Content = "二" });
            // The key "T1" overwrites t1, so tag ids ignore case. The last write ("三") wins, and
            // the stored id stays "t1".
            _data.Send(new SetTagValuesCommand { DbPath = Db, TagIdAndValues = new Dictionary<string, string> { { "T1", "三" }, { "t2", "四" } } });

            Assert.Equal("三", _data.Send(new GetTagValueCommand { DbPath = Db, TagId = "t1" }).ReturnValue);
            Assert.Equal(new[] { "t1=三", "t2=四" }, _data.Send(new QueryTagValuesCommand { DbPath = Db }).ReturnList.Select(m => m.TagId + "=" + m.Content).OrderBy(m => m));

            var empty = _data.Send(new GetProvinceProfessionCommand { DbPath = Db }).ReturnResult;
            // With nothing saved yet, both province and profession read back null.
            Assert.Equal(((int?)null, (int?)null), (empty.ProvinceId, empty.ProfessionId));
            _data.Send(new SetProvinceProfessionCommand { DbPath = Db, ProvinceId = 11, ProfessionId = 3 });
            var set = _data.Send(new GetProvinceProfessionCommand { DbPath = Db }).ReturnResult;
            Assert.Equal(((int?)11, (int?)3), (set.ProvinceId, set.ProfessionId));
            // Writing tag values and province/profession leaves the database version at 1.
            Assert.Equal(1, _data.Send(new GetDbVersionCommand { DbPath = Db }).ReturnValue);
        }

        [Fact]
        public void RelationsAreStoredFromSourceToEachTarget()
        {
            Add("a", null, "表A", 1);
            Add("b", null, "表B", 2);
            Add("c", null, "表C", 3);
            _data.Send(new AddRelationCommand
            {
                DbPath = Db,
                InfoId = "a",
                Relations = new List<AddRelationCommand.RelationItem>
                {
                    new AddRelationCommand.RelationItem { InfoId = "b", DateDiffer = -2, SortNo = 1 },
                    new AddRelationCommand.RelationItem { InfoId = "c", DateDiffer = null, SortNo = 2 },
                }
            });

            var all = _data.Send(new QueryInfoRelationsCommand { DbPath = Db }).ReturnRelations.OrderBy(m => m.SortNo).ToList();
            // Each target becomes its own relation row with its own Id. A null DateDiffer formats
            // as empty, giving "a>c::2".
            Assert.Equal(new[] { "a>b:-2:1", "a>c::2" }, all.Select(m => $"{m.InfoId}>{m.RelationInfoId}:{m.DateDiffer}:{m.SortNo}"));
            Assert.NotEqual(all[0].Id, all[1].Id);
            Assert.Equal("a", _data.Send(new QueryInfoRelationsByBeRelationInfoCommand { DbPath = Db, RelationInfoId = "c" }).ReturnRelations.Single().InfoId);
            // a is only a source here, so querying it as a target finds nothing.
            Assert.Empty(_data.Send(new QueryInfoRelationsByBeRelationInfoCommand { DbPath = Db, RelationInfoId = "a" }).ReturnRelations);
        }
    }
}
