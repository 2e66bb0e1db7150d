using System;
using System.Data;

namespace ObdaLin.Framework
{
	/// <summary>
	/// 随参数包传递的数据表,带表名与键值列表
	/// </summary>
	[Serializable]
	public class ExchTable
	{
		public string TableName;
		public string KeyList;
		private DataTable m_dataTable;

		public ExchTable(){}
		public ExchTable(string tableName,string keyList)
		{
			TableName=tableName;
			KeyList=keyList;
		}

		/// <summary>
		/// 装入数据表;无名的表不能序列化,以本表名命名
		/// </summary>
		public void Pack(DataTable dataTable)
		{
			if(TableName!=null)
				dataTable.TableName=TableName;
			m_dataTable=dataTable;
		}

		public DataTable DataTable
		{
			get{return m_dataTable;}
			set{m_dataTable=value;}
		}
	}
}
