/*
 * Builds role menus by joining messys06h with messys01h and messys02h, and reads per-form rights
 * from messys06d1. The Parameters methods read SQLdb.GetParam and answer through SQLdb.SendParam.
 * The string overload packs into a new ExchData and returns that instead. Each method sends errors
 * to OnLogicBaseError and closes SQLdb in finally.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys06h'.
	/// </summary>
	public class messys06h : ObdaLin.DBAccess.logicBase
	{
		public messys06h()
		{
			mainDataTable="messys06h";
			KeyList="ROLE_NO,MODUL_NO,PROG_NO";
			mainSelectSQL="SELECT * FROM messys06h";
		}
		public ObdaLin.Framework.ExchData GetDataUserMenu(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string Role=(string)SQLdb.GetParam["role"];
				// The (+) markers are Oracle outer joins on module and program. The prog_yn = 'Y'
				// condition keeps only rows whose program has that flag, ordered by module index
				// and then by program seq_no.
				string sql="select a.modul_no,b.modul_nm,a.prog_no,c.prog_nm,c.prog_ph,c.prog_app,c.prog_cls,c.prog_st from messys06h a,messys01h b,messys02h c where a.modul_no = b.modul_no(+)  and a.prog_no = c.prog_no (+)  and a.role_no = '"+SqlText.Escape(Role)+"'  and c.prog_yn = 'Y'  order by b.modul_index,c.seq_no";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable(this.mainDataTable,this.KeyList);
				et.Pack(dt);
				SQLdb.SendParam["SYS06H"] = et;

			}
			catch(System.Exception e)
			{
				OnLogicBaseError( e ,"");// 发生错误
			}
			finally
			{
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}

		public ObdaLin.Framework.ExchData GetDataUserMenu(string user)
		{
			ObdaLin.Framework.ExchData ed=new ObdaLin.Framework.ExchData();
			try
			{
				string Role=(string)SQLdb.GetParam["role"];
				// The user argument is matched against role_no. Unlike the overload above, this
				// query has no prog_yn filter, and rows are sorted by modul_no.
				string sql="select a.modul_no,b.modul_nm,a.prog_no,c.prog_nm,c.prog_ph,c.prog_app,c.prog_cls,c.prog_st from messys06h a,messys01h b,messys02h c where a.modul_no = b.modul_no(+)  and a.prog_no = c.prog_no (+)  and a.role_no = '"+SqlText.Escape(user)+"' order by a.modul_no";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable(this.mainDataTable,this.KeyList);
				et.Pack(dt);
				ed["SYS06H"] = et;

			}
			catch(System.Exception e)
			{
				OnLogicBaseError( e ,"");// 发生错误
			}
			finally
			{
				SQLdb.Close();
			}
			return ed;
		}

		public ObdaLin.Framework.ExchData GetDataRoleRigth(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string role_no=(string)SQLdb.GetParam["role_no"];
				string form_no=(string)SQLdb.GetParam["form_no"];
				// Returns the permission flag columns for one role and form. The result goes under
				// the SYS06H key, the same key the menu methods use.
				string sql="select prog_no,form_no,obj_no,is_browse,is_add,is_del,is_edit,is_sure,is_field  from messys06d1  where role_no ='"+SqlText.Escape(role_no)+"'   and form_no ='"+SqlText.Escape(form_no)+"' order by role_no,form_no,obj_no";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable();
				et.Pack(dt);
				SQLdb.SendParam["SYS06H"] = et;
			}
			catch(System.Exception e)
			{
				OnLogicBaseError( e ,"");// 发生错误
			}
			finally
			{
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}
	}
}
