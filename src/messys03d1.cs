/*
 * Reads grid column definitions from messys03d1, keyed by prog_no, form_no, obj_no and map_name;
 * the constructor sets no main query. One read returns the enabled columns of a single grid on a
 * form in col_index order; the other returns every column of a program whatever its enable flag.
 * Both pack the rows into an ExchTable under SYS03D1, report errors through OnLogicBaseError and
 * close SQLdb in finally.
 */
using System;
using System.Data;
using ObdaLin.DBAccess;
using ObdaLin.Framework;

namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// 程序Grid控件定义
	/// </summary>
	public class messys03d1:logicBase
	{
		/// <summary>
		/// 构造
		/// </summary>
		public messys03d1(){
			mainDataTable="messys03d1";
			KeyList="prog_no,form_no,obj_no,map_name";
		}

		/// <summary>
		/// 获取指定窗口的Grid控件数据
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ObdaLin.Framework.ExchData GetDataFormGridControls(ObdaLin.Framework.ExchData Parameters)
		{
			this.InitilizeParam(Parameters);
			try
			{
				string form_no=((string)SQLdb.GetParam["form_no"]);
				string dg_name=((string)SQLdb.GetParam["dg_name"]);
				// dg_name is matched against obj_no, and rows whose enable is not Y are left out.
				string SQLString="SELECT * FROM messys03d1 where form_no='"+AppServer.SqlValue(form_no)+"' and obj_no='"+AppServer.SqlValue(dg_name)+"' and enable='Y' order by col_index";
				DataTable dataTable=SQLdb.ExecuteQuery(SQLString);
				ExchTable exchTb=new ExchTable(mainDataTable,KeyList);
				exchTb.Pack(dataTable);
				SQLdb.SendParam["SYS03D1"]=exchTb;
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
		/// 获取指定程序的Grid控件定义
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ObdaLin.Framework.ExchData GetDataProgGridControls(ObdaLin.Framework.ExchData Parameters)
		{
			this.InitilizeParam(Parameters);
			try
			{
				string prog_no=((string)SQLdb.GetParam["prog_no"]);
				// Ordering by prog_no, form_no, obj_no and col_index keeps each grid's columns
				// together and in display order.
				string SQLString="SELECT * FROM messys03d1 where prog_no='"+AppServer.SqlValue(prog_no)+"' order by prog_no,form_no,obj_no,col_index";
				DataTable dataTable=SQLdb.ExecuteQuery(SQLString);
				ExchTable exchTb=new ExchTable(mainDataTable,KeyList);
				exchTb.Pack(dataTable);
				SQLdb.SendParam["SYS03D1"]=exchTb;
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
