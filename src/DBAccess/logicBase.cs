using System;
using ObdaLin.Framework;

namespace ObdaLin.DBAccess
{
	/// <summary>
	/// 业务逻辑基类:主表的查询与保存
	/// </summary>
	public class logicBase
	{
		protected string mainDataTable;
		protected string mainSelectSQL;
		protected string m_keyList;
		protected DBAccess SQLdb;

		public string KeyList
		{
			get{return m_keyList;}
			set{m_keyList=value;}
		}

		public void InitilizeParam(ExchData Parameters)
		{
			SQLdb=ObdaLin.ZENVATIA.AppServer.GetSQLdb(Parameters);
		}

		public virtual ExchData GetData(ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				SQLdb.SendParam[mainDataTable]=SQLdb.ExecuteExchTable(mainDataTable,KeyList,mainSelectSQL);
			}
			catch(Exception e)
			{
				OnLogicBaseError(e,"");
			}
			finally
			{
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}

		/// <summary>
		/// 保存客户端送来的主表数据(Parameters[mainDataTable])
		/// </summary>
		public ExchData SaveData(ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				SQLdb.AssignToExchTable(mainDataTable,(ExchTable)SQLdb.GetParam[mainDataTable]);
			}
			catch(Exception e)
			{
				OnLogicBaseError(e,"");
			}
			finally
			{
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}

		protected void OnLogicBaseError(Exception e,string msg)
		{
			SQLdb.SendParam.isSuccess=false;
			SQLdb.SendParam["apperror"]=new FrameError(e,msg);
		}
	}
}
