using System;
using System.Data;
using Npgsql;
using ObdaLin.Framework;

namespace ObdaLin.DBAccess
{
	/// <summary>
	/// 数据库访问:每次操作打开连接,完成即关闭
	/// </summary>
	public class DBAccess
	{
		private string m_connectString;
		public LoginUser loginUser;
		public ExchData GetParam;
		public ExchData SendParam;

		protected DBAccess(string connectString)
		{
			m_connectString=connectString;
		}

		public static DBAccess CreateDB(string connectString,tagDBType dbType)
		{
			switch(dbType)
			{
				case tagDBType.PostgreSQL:
					return new DBAccess(connectString);
				default:
					throw new NotSupportedException(dbType.ToString());
			}
		}

		public void InitilizeParam(ExchData Parameters)
		{
			GetParam=Parameters;
			SendParam=new ExchData();
		}

		private NpgsqlConnection Open()
		{
			NpgsqlConnection conn=new NpgsqlConnection(m_connectString);
			conn.Open();
			return conn;
		}

		public DataTable ExecuteQuery(string sql)
		{
			return Fill(new NpgsqlCommand(sql));
		}

		private DataTable Fill(NpgsqlCommand cmd)
		{
			using(NpgsqlConnection conn=Open())
			using(NpgsqlDataAdapter da=new NpgsqlDataAdapter(cmd))
			{
				cmd.Connection=conn;
				DataTable dataTable=new DataTable("Table");
				da.Fill(dataTable);
				return dataTable;
			}
		}

		public int ExecuteNonQuery(string sql)
		{
			using(NpgsqlConnection conn=Open())
			using(NpgsqlCommand cmd=new NpgsqlCommand(sql,conn))
			{
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 表的字段结构
		/// </summary>
		public DataTable SchemaTable(string tabName)
		{
			NpgsqlCommand cmd=new NpgsqlCommand("select column_name,data_type,character_maximum_length,numeric_precision,numeric_scale,is_nullable"+
				" from information_schema.columns where table_schema=current_schema() and table_name=lower(@tab) order by ordinal_position");
			cmd.Parameters.AddWithValue("tab",tabName);
			DataTable dataTable=Fill(cmd);
			dataTable.TableName=tabName;
			return dataTable;
		}

		public ExchTable ExecuteExchTable(string tableName,string keyList,string sql)
		{
			ExchTable exchTable=new ExchTable(tableName,keyList);
			exchTable.Pack(ExecuteQuery(sql));
			return exchTable;
		}

		public ExchTable ExecuteExchTable(string tableName,string keyList,string sql,tagDBMoveMethod moveMethod)
		{
			return ExecuteExchTable(tableName,keyList,sql);
		}

		/// <summary>
		/// 将表中新增、修改、删除的行按主键写回数据库
		/// </summary>
		public void AssignToExchTable(string tableName,ExchTable exchTable)
		{
			using(NpgsqlConnection conn=Open())
			using(NpgsqlTransaction tran=conn.BeginTransaction())
			using(NpgsqlDataAdapter da=new NpgsqlDataAdapter("select * from "+tableName,conn))
			using(NpgsqlCommandBuilder cb=new NpgsqlCommandBuilder(da))
			{
				da.SelectCommand.Transaction=tran;
				cb.ConflictOption=ConflictOption.OverwriteChanges;
				da.Update(exchTable.DataTable);
				tran.Commit();
			}
		}

		/// <summary>
		/// 每次操作已关闭其连接,此处无连接可关
		/// </summary>
		public void Close()
		{
		}
	}
}
