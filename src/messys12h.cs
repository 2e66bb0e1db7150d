/*
 * Serves table header rows from messys12h, either every table of one module or a single table by
 * name. Both methods read their filter from SQLdb.GetParam and pack the result with this class's
 * table name and KeyList. They close SQLdb and return SQLdb.SendParam.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys12h'.
	/// </summary>
	public class messys12h : ObdaLin.DBAccess.logicBase
	{
		public messys12h()
		{
			mainDataTable="messys12h";
			m_keyList="tab_name";
			mainSelectSQL="SELECT * FROM messys12h order by tab_name";
		}

		public ObdaLin.Framework.ExchData GetDataModulTable(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string modul_no=(string)SQLdb.GetParam["modul_no"];
				string sql="SELECT * FROM messys12h where modul_no='"+SqlText.Escape(modul_no)+"'";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable(mainDataTable,KeyList);
				et.Pack(dt);
				// This result is stored under SYS012H, while GetDataTable below uses SYS12H.
				// Callers must read the key that matches the method they called.
				SQLdb.SendParam["SYS012H"] = et;
				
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
		public ObdaLin.Framework.ExchData GetDataTable(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string TableName=(string)SQLdb.GetParam["tab_name"];
				// tab_name is used as given, without the upper-casing applied in messys12d1.
				string sql="SELECT * FROM messys12h where tab_name='"+SqlText.Escape(TableName)+"'";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable(mainDataTable,KeyList);
				et.Pack(dt);
				SQLdb.SendParam["SYS12H"] = et;
				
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
