/*
 * Reads remark rows from table mespbrem for one code_no and code_key pair, on top of logicBase,
 * whose table, key and default query are fixed in the constructor. GetData puts the selected rows
 * under the mespbrem key of SendParam, passes any error to OnLogicBaseError and closes SQLdb in
 * all cases.
 */
using System;
using ObdaLin.Framework;
using ObdaLin.DBAccess;

namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// Summary source for table Remark
	/// </summary>
	public class mespbrem:ObdaLin.DBAccess.logicBase
	{
		/// <summary>
		/// 构造
		/// </summary>
		public mespbrem(){
			mainDataTable="mespbrem";
			KeyList="code_no,code_key";
			mainSelectSQL="SELECT * FROM mespbrem order by code_no,code_key";
		}

		public override ObdaLin.Framework.ExchData GetData(ObdaLin.Framework.ExchData Parameters)
		{

			this.InitilizeParam(Parameters);

			try
			{
				string CodeNo=((string)SQLdb.GetParam["CodeNo"]);
				string CodeKey=((string)SQLdb.GetParam["CodeKey"]);
				string SQLString=" select * from mespbrem "+
					" where code_no='"+AppServer.SqlValue(CodeNo)+"'"+
					"   and code_key='"+AppServer.SqlValue(CodeKey)+"'";
				ObdaLin.Framework.ExchTable exchTb=SQLdb.ExecuteExchTable(mainDataTable,KeyList,SQLString);
				SQLdb.SendParam[mainDataTable]=exchTb;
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
