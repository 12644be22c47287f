/*
 * Edits a tree of template records held in the Templet table of a SQLite file, taking the file
 * path from each command rather than from the instance. Every handler opens its own connection
 * with the static password set through SetParameter, runs its statements and closes the
 * connection. No state except the password is shared between calls. Rows form a tree through
 * ParentId and are ordered among siblings by the No column, which the mapping reads as a string.
 * Adding a record first checks that its parent row exists, then inserts it under a fresh GUID id.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using NY.Common.Bus;
using WELMEREL.Contract.Commands.TemplateEditors;
using WELMEREL.Contract.Entities.TemplateEditors;
using NY.Common.DB;
using System.Data;
using NY.Common.Delegates;
using NY.Common.Exceptions;
using NY.Common.Utils;
using DalveMex.DBCommandHandlesr.Utils;

namespace DalveMex.DBCommandHandlesr
{
	public class TemplateEditorCommandHandlers
		: ICommandHandler<QueryAllInfosCommand>,
			ICommandHandler<UpdateContentCommand>,
			ICommandHandler<DeleteCommand>,
			ICommandHandler<UpdateParentCommand>,
			ICommandHandler<UpdateSortCommand>,
			ICommandHandler<UpdateNameCommand>,
			ICommandHandler<UpdateCommand>,
			ICommandHandler<AddCommand>
	{
		/// <summary>
		/// This field is static and shared by all instances; it must be set before any handler
		/// opens a connection.
		/// </summary>
		private static string _dbPassword;

		public static void SetParameter(string dbPassword)
		{
			_dbPassword = dbPassword;
		}

		private SQLiteConnection CreateConn(string dbPath)
		{
			return DbUtils2.OpenConn(dbPath, _dbPassword);
		}

		/// <summary>
		/// No is read as a string and converted with IntParse, which is given 0 as its second
		/// argument. Type is read as text and parsed into InfoType, which matches UpdateCommand
		/// writing Type.ToString().
		/// </summary>
		private static TemplateInfo TemplateInfoMapping(IDataReader reader)
		{
			return new TemplateInfo()
			{
				Content = DbUtils.GetReaderBytes(reader, "Content"),
				FenXiangId = DbUtils.GetReaderStringIfExists(reader, "FenXiangId"),
				Id = DbUtils.GetReaderString(reader, "Id"),
				JianNo = DbUtils.GetReaderString(reader, "JianNo"),
				Name = DbUtils.GetReaderString(reader, "Name"),
				SortNo = ConvertUtils.IntParse(DbUtils.GetReaderString(reader, "No"), 0),
				ParentId = DbUtils.GetReaderString(reader, "ParentId"),
				Type = EnumUtils.Parse<InfoType>(DbUtils.GetReaderString(reader, "Type"), true)
			};
		}

		public void Handle(QueryAllInfosCommand command)
		{
			using (var conn = CreateConn(command.FileName))
			{
				// SQLite matches table names without regard to case, so templet here and Templet
				// in the other handlers name the same table.
				var sql = "select * from [templet]";

				var cmd=new SQLiteCommand(sql, conn);
				command.ReturnInfos = DbUtils2.GetList(cmd, TemplateInfoMapping);
			}
		}

		public void Handle(DeleteCommand command)
		{
			var id = command.InfoId;
			using (var conn = CreateConn(command.DbFilePath))
			{
				// Only the row with this id is deleted; rows that point to it through ParentId are
				// not touched by this statement.
				var cmd = new SQLiteCommand("delete from [Templet] where id=@id", conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", id));

				cmd.ExecuteNonQuery();
			}
		}

		public void Handle(UpdateSortCommand command)
		{
			using (var conn = CreateConn(command.DbFilePath))
			{
				var cmd = new SQLiteCommand(string.Format("update [Templet] set [No]=@no where {0}=@id", "Id"),
					conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
				cmd.Parameters.Add(new SQLiteParameter("@no", command.SortNo));

				cmd.ExecuteNonQuery();
			}
		}

		public void Handle(UpdateParentCommand command)
		{
			using (var conn = CreateConn(command.DbFilePath))
			{
				// Moving a record also writes its sort number, so the record takes its position
				// among its new siblings in the same statement.
				var cmd = new SQLiteCommand(string.Format("update [Templet] set {0}=@parentId, [No]=@no where {1}=@id",
					"ParentId",
					"Id"), conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
				cmd.Parameters.Add(new SQLiteParameter("@parentId", command.ParentId));
				cmd.Parameters.Add(new SQLiteParameter("@no", command.SortNo));

				cmd.ExecuteNonQuery();
			}
		}

		public void Handle(UpdateContentCommand command)
		{
			using (var conn = CreateConn(command.DbFilePath))
			{
				var cmd = new SQLiteCommand(string.Format("update [Templet] set {0}=@content where {1}=@id", 
					"Content",
					"Id"), conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
				cmd.Parameters.Add(new SQLiteParameter("@content", command.Content));

				cmd.ExecuteNonQuery();

			}
		}

		public void Handle(UpdateNameCommand command)
		{
			using (var conn = CreateConn(command.DbPath))
			{
				var cmd = new SQLiteCommand(string.Format("update [Templet] set {0}=@name where {1}=@id",
					"Name", 
					"Id"), conn);
				cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
				cmd.Parameters.Add(new SQLiteParameter("@name", command.NewName));

				cmd.ExecuteNonQuery();
			}
		}

		public void Handle(UpdateCommand command)
		{
			using (var conn = CreateConn(command.DbFilePath))
			{
				var cmd = new SQLiteCommand(string.Format("update [Templet] set {0}=@name, {1}=@type, {2}=@jianNo, {3}=@fenXiangId where {4}=@id",
					"Name", 
					"Type",
					"JianNo",
					"FenXiangId",
					"Id"), conn);

				cmd.Parameters.Add(new SQLiteParameter("@id", command.InfoId));
				cmd.Parameters.Add(new SQLiteParameter("@name", command.Name));
				cmd.Parameters.Add(new SQLiteParameter("@type", command.Type.ToString()));
				cmd.Parameters.Add(new SQLiteParameter("@jianNo", command.JianNo));
				cmd.Parameters.Add(new SQLiteParameter("@fenXiangId", command.FenXiangId));

				cmd.ExecuteNonQuery();
			}
		}

		public void Handle(AddCommand command)
		{
			// A record without a parent cannot be added, so every record added here hangs under an
			// existing row.
			if (string.IsNullOrEmpty( command.ParentId))
			{
				throw new BizException("父级不能为空");
			}

			using (var conn = CreateConn(command.DbFilePath))
			{
				var cmd = new SQLiteCommand(string.Format("select * from [Templet] where {0}=@id", "Id"),conn);
				cmd.Parameters.Add(new SQLiteParameter("@id",command.ParentId));
				// The parent row is loaded only to confirm that it exists; a null result aborts
				// with a BizException before anything is written.
				var parent=DbUtils2.GetSigle(cmd, TemplateInfoMapping);

				if(parent==null)
					throw new BizException("该父级不存在");


				// No is written as a string: a SortNo of 3 is stored as "3" and read back as 3 by
				// TemplateInfoMapping.
				var no = command.SortNo;
				var paramModel = new
				{
					command.ParentId,
					command.Content,
					command.FenXiangId,
					command.Name,
					Type = command.InfoType,
					JianBu = command.Name,
					No = no.ToString(),
					command.JianNo,
					Id = Guid.NewGuid().ToString(),
				};

				// Column names fill {0} to {8}, and the same names with an @ prefix fill {9} to
				// {17}. For example, "{0}" becomes Id and "@{9}" becomes @Id, which match the
				// parameters added below.
				var sql = string.Format("INSERT INTO [Templet] (" +
						"{0}," +//id
						"{1},"+//content
						"{2}," +//name
						"{3}," +//type
						"{4}," +//No
						"{5},"+//ParentId 
						"{6},"+//简部
						"{7},"+//简编号
						"{8}"+//贴匣id
						") " +
						"VALUES(" +
						"@{9}," +
						"@{10},"+
						"@{11}," +
						"@{12}," +
						"@{13},"+
						"@{14},"+
						"@{15}," +
						"@{16}," +
						"@{17})",
						"Id", 
						"Content", 
						"Name",
						"Type",
						"No",
						"ParentId",
						"JianBu",
						"JianNo",
						"FenXiangId",
						"Id",
						"Content",
						"Name",
						"Type",
						"No",
						"ParentId",
						"JianBu",
						"JianNo",
						"FenXiangId");

				cmd = new SQLiteCommand(sql, conn);
				cmd.Parameters.Add(new SQLiteParameter("@ParentId", paramModel.ParentId));
				cmd.Parameters.Add(new SQLiteParameter("@Content", paramModel.Content));
				cmd.Parameters.Add(new SQLiteParameter("@FenXiangId", paramModel.FenXiangId));
				cmd.Parameters.Add(new SQLiteParameter("@Name", paramModel.Name));
				cmd.Parameters.Add(new SQLiteParameter("@Type", paramModel.Type));
				cmd.Parameters.Add(new SQLiteParameter("@JianBu", paramModel.JianBu));
				cmd.Parameters.Add(new SQLiteParameter("@No", paramModel.No));
				cmd.Parameters.Add(new SQLiteParameter("@JianNo",paramModel.JianNo));
				// The id is a new GUID string created in paramModel, so callers learn it only
				// through ReturnInfo.
				cmd.Parameters.Add(new SQLiteParameter("@Id",paramModel.Id));
				

				cmd.ExecuteNonQuery();

				// ReturnInfo is built from the values just inserted rather than read back from the
				// table, and SortNo comes from the original integer.
				command.ReturnInfo = new TemplateInfo()
				{
					Id = paramModel.Id,
					Content = paramModel.Content,
					FenXiangId = paramModel.FenXiangId,
					JianNo = paramModel.JianNo,
					Name = paramModel.Name,
					ParentId = paramModel.ParentId,
					SortNo = no,
					Type = paramModel.Type
				};
			}
		}
	}
}
