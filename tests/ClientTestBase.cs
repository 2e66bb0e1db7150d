using System;
using System.Data;
using ObdaLin.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

namespace ObdaLin.ZENVATIA.Tests
{
	/// <summary>
	/// The client's side: an AppProxy, parameters that carry the LoginUser, and the tests' own rows (keys starting T_).
	/// </summary>
	public abstract class ClientTestBase
	{
		protected static readonly AppProxy proxy=new AppProxy();
		private static readonly string[] keyColumns={"messys01h.modul_no","messys02h.prog_no","messys03h.prog_no","messys03d1.prog_no",
			"messys04h.user_no","messys05h.role_no","messys06d1.role_no","messys10h.pb_no","messys12h.tab_name","messys12d1.tab_name",
			"messys14h.sys_id","messys15h.sys_id","messys16h.sys_id","mespbrem.code_no"};

		protected ClientTestBase()
		{
			foreach(string keyColumn in keyColumns)
			{
				string[] tc=keyColumn.Split('.');
				Sql("delete from "+tc[0]+" where "+tc[1]+" like 'T\\_%'");
			}
			Sql("drop table if exists t_bill");
			Sql("create table t_bill (guid text primary key, bill_no text, seq text, sure_yn text, sure_user text, sure_date date)");
		}

		protected static ExchData Params(params object[] nameValues)
		{
			ExchData parameters=new ExchData();
			parameters["__loginUser__"]=proxy.GetServer("ZENVATIA");
			for(int i=0;i<nameValues.Length;i+=2)
				parameters[(string)nameValues[i]]=nameValues[i+1];
			return parameters;
		}

		protected static bool Sql(string sql)
		{
			return proxy.ExecuteNonQuery(Params("SQLString",sql));
		}

		protected static void AssertSuccess(ExchData result)
		{
			Assert.True(result.isSuccess,result["apperror"]==null?"":((FrameError)result["apperror"]).Message);
		}

		protected static DataTable Rows(ExchData result,string name)
		{
			AssertSuccess(result);
			return ((ExchTable)result[name]).DataTable;
		}

		protected static string[] Column(DataTable dataTable,string column,string filter)
		{
			DataRow[] rows=dataTable.Select(filter);
			string[] values=new string[rows.Length];
			for(int i=0;i<rows.Length;i++)
				values[i]=rows[i][column].ToString();
			return values;
		}

		/// <summary>
		/// Sends new rows of a table through its SaveData, as a client fills an empty table and saves it.
		/// </summary>
		protected static ExchData Save(Func<ExchData,ExchData> save,string table,params object[][] rows)
		{
			DataTable dataTable=proxy.ExecuteQuery(Params("SQLString","select * from "+table+" where 1=0"));
			foreach(object[] row in rows)
				dataTable.Rows.Add(row);
			ExchTable exchTable=new ExchTable();
			exchTable.DataTable=dataTable;
			ExchData result=save(Params(table,exchTable));
			AssertSuccess(result);
			return result;
		}
	}
}
