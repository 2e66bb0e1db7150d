/*
 * Reads one role row from messys05h. GetDataRole takes role_no from the request, queries with the
 * escaped value and returns the whole result as an ExchTable under SYS05H. SQLdb is closed in
 * finally, even after an error.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys05h'.
	/// </summary>
	public class messys05h : ObdaLin.DBAccess.logicBase
	{
		public messys05h()
		{
			mainDataTable="messys05h";
			KeyList="role_no";
			mainSelectSQL="SELECT * FROM messys05h order by role_no";
		}
	
		public ObdaLin.Framework.ExchData GetDataRole(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string Role_No=(string)SQLdb.GetParam["role_no"];				
				string sql="SELECT * FROM messys05h WHERE role_no='" +SqlText.Escape(Role_No) +"'";
				ObdaLin.Framework.ExchTable et = SQLdb.ExecuteExchTable(mainDataTable,KeyList, sql , ObdaLin.Framework.tagDBMoveMethod.dbWholeData);
				SQLdb.SendParam["SYS05H"] = et;
				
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
