/*
 * Reads program definitions from messys02h on top of logicBase: the constructor sets the table,
 * its prog_no key and a main query that joins each program to its module in messys01h, ordered by
 * module index then seq_no. Two extra reads, by program number and by module number, run a query,
 * pack the DataTable into an ExchTable keyed on prog_no and return it under SYS02H in SendParam.
 * Each calls InitilizeParam first, hands errors to OnLogicBaseError and closes SQLdb in finally,
 * so SendParam is returned even after a failure.
 */
using System;
using System.Data;
using ObdaLin.DBAccess;
using ObdaLin.Framework;

namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// 程序定义
	/// </summary>
	public class messys02h:logicBase
	{
		/// <summary>
		/// 构造
		/// </summary>
		public messys02h(){
			mainDataTable="messys02h";
			KeyList="prog_no";
			mainSelectSQL=" select a.modul_no,b.modul_nm,a.prog_no,a.prog_nm "+
				"  from messys02h a,messys01h b "+
				" where a.modul_no = b.modul_no "+
				" order by b.modul_index,a.seq_no ";
		}

		/// <summary>
		/// 获取指定的程序信息
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ExchData GetDataProgNo(ObdaLin.Framework.ExchData Parameters)
		{
			this.InitilizeParam(Parameters);

			try
			{
				string prog_no=((string)SQLdb.GetParam["prog_no"]);
				string SQLString="SELECT * FROM messys02h WHERE prog_no='"+AppServer.SqlValue(prog_no)+"'";
				DataTable dataTable=SQLdb.ExecuteQuery(SQLString);
				ExchTable exchTb=new ExchTable(mainDataTable,KeyList);
				exchTb.Pack(dataTable);
				SQLdb.SendParam["SYS02H"]=exchTb;
			}
			catch(Exception g_Err)
			{
				this.OnLogicBaseError(g_Err,"");
			}
			finally
			{
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}

		/// <summary>
		/// 获取模块的程序信息
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ExchData GetDataModulProg(ObdaLin.Framework.ExchData Parameters)
		{
			this.InitilizeParam(Parameters);

			try
			{
				// The module number is read under Modul_No, with that capitalisation.
				string sql="SELECT * FROM messys02h WHERE modul_no='"+AppServer.SqlValue((string)SQLdb.GetParam["Modul_No"])+"' order by seq_no";
				DataTable dataTable=SQLdb.ExecuteQuery(sql);
				ExchTable exchTb=new ExchTable(mainDataTable,KeyList);
				exchTb.Pack(dataTable);
				SQLdb.SendParam["SYS02H"]=exchTb;
			}
			catch(Exception g_Err)
			{
				this.OnLogicBaseError(g_Err,"");
			}
			finally
			{
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}

	}
}
