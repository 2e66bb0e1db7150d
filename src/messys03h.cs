/*
 * Reads control definitions from messys03h for programs and forms, on top of logicBase. The
 * constructor's main query lists controls with their program and module names, using Oracle (+)
 * outer joins so controls without a matching program or module still appear, and leaves out rows
 * whose obj_ty is tb. Two reads select all controls of one form or of one program, ordered by
 * form_no and obj_no, pack them into an ExchTable with the a.-prefixed key list and return it
 * under SYS03H. Errors go to OnLogicBaseError and SQLdb is closed in finally.
 */
using System;
using System.Data;
using ObdaLin.DBAccess;
using ObdaLin.Framework;

namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// 程序控件主档定义
	/// </summary>
	public class messys03h:logicBase
	{
		/// <summary>
		/// 构造
		/// </summary>
		public messys03h()
		{
			mainDataTable="messys03h";
			KeyList="a.PROG_NO,a.FORM_NO,a.OBJ_NO";
			mainSelectSQL="select c.modul_no,c.modul_nm,a.prog_no,b.prog_nm, a.form_no,a.obj_no,a.caption,a.obj_bo,a.obj_ty "+
				" from messys03h a,messys02h b,messys01h c "+
				" where a.prog_no = b.prog_no(+)   and b.modul_no = c.modul_no(+)   and a.obj_ty <>'tb' "+
				" order by c.modul_no,a.prog_no,a.form_no,a.obj_no";
		}

		/// <summary>
		/// 获取指定窗口的控件
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ObdaLin.Framework.ExchData GetDataFormControls(ObdaLin.Framework.ExchData Parameters)
		{
			this.InitilizeParam(Parameters);
			try
			{
				string form_no=((string)SQLdb.GetParam["form_no"]);
				string SQLString="SELECT * FROM messys03h where form_no='"+AppServer.SqlValue(form_no)+"' order by form_no,obj_no";
				DataTable dataTable=SQLdb.ExecuteQuery(SQLString);
				ExchTable exchTb=new ExchTable(mainDataTable,KeyList);
				exchTb.Pack(dataTable);
				SQLdb.SendParam["SYS03H"]=exchTb;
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
		/// 获取指定程序的控件
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ObdaLin.Framework.ExchData GetDataProgControls(ObdaLin.Framework.ExchData Parameters)
		{
			this.InitilizeParam(Parameters);
			try
			{
				string prog_no=((string)SQLdb.GetParam["prog_no"]);
				// Unlike the main query, these reads keep rows of every obj_ty, including tb.
				string SQLString="SELECT * FROM messys03h where prog_no='"+AppServer.SqlValue(prog_no)+"' order by form_no,obj_no";
				DataTable dataTable=SQLdb.ExecuteQuery(SQLString);
				ExchTable exchTb=new ExchTable(mainDataTable,KeyList);
				exchTb.Pack(dataTable);
				SQLdb.SendParam["SYS03H"]=exchTb;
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
