/*
 * Serves field definitions from messys12d1, keyed by table name and field name. GetDataTableStruct
 * returns one table's fields, ordered by fld_idx, under SYS12D1.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys12d1'.
	/// </summary>
	public class messys12d1 : ObdaLin.DBAccess.logicBase
	{
		public messys12d1()
		{
			mainDataTable="messys12d1";
			KeyList="TAB_NAME,FLD_NAME";
			mainSelectSQL="select * from messys12d1 order by tab_name,fld_name ";
		}

		public ObdaLin.Framework.ExchData GetDataTableStruct(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string TableName=(string)SQLdb.GetParam["tab_name"];
				// Upper-casing means 'orders' queries tab_name 'ORDERS'. A missing tab_name throws
				// here, and OnLogicBaseError handles it.
				TableName=TableName.ToUpper();				
				string sql="SELECT * FROM messys12d1 where tab_name='"+SqlText.Escape(TableName)+"' order by tab_name,fld_idx";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable(mainDataTable,KeyList);
				et.Pack(dt);
				SQLdb.SendParam["SYS12D1"] = et;
				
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
