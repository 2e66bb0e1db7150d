using System;
using System.Data;
using Microsoft.Win32;

namespace ObdaLin.Framework
{
	public static class ValidateUtil
	{
		/// <summary>
		/// 读HKEY_LOCAL_MACHINE下的字符串值,没有时返回默认值
		/// </summary>
		public static string RegGetValueLong(string regPath,string regName,string defaultValue)
		{
			using(RegistryKey key=Registry.LocalMachine.OpenSubKey(regPath))
			{
				object value=key==null?null:key.GetValue(regName);
				return value==null?defaultValue:value.ToString();
			}
		}

		/// <summary>
		/// 由逗号分隔的键与值组成条件 k1='v1' and k2='v2';任一为空或个数不同时返回""
		/// </summary>
		public static string SQLAddWhere(string KeyList,string ValueList)
		{
			if(KeyList==null || ValueList==null || KeyList.Trim()=="" || ValueList.Trim()=="")
				return "";
			string[] keys=KeyList.Split(',');
			string[] values=ValueList.Split(',');
			if(keys.Length!=values.Length)
				return "";
			string sqlCon="";
			for(int i=0;i<keys.Length;i++)
			{
				if(i>0)
					sqlCon=sqlCon+" and ";
				sqlCon=sqlCon+ObdaLin.ZENVATIA.AppServer.SqlName(keys[i].Trim())+"='"+ObdaLin.ZENVATIA.AppServer.SqlValue(values[i])+"'";
			}
			return sqlCon;
		}

		public static string Date_GetDate()
		{
			return DateTime.Today.ToString("yyyy-MM-dd");
		}

		/// <summary>
		/// 新行,各列取其类型的空值(0,""...),未加入表
		/// </summary>
		public static DataRow DataRowNewDefault(DataTable dataTable)
		{
			DataRow dr=dataTable.NewRow();
			foreach(DataColumn dc in dataTable.Columns)
			{
				if(dc.DataType==typeof(string))
					dr[dc]="";
				else if(dc.DataType.IsValueType)
					dr[dc]=Activator.CreateInstance(dc.DataType);
			}
			return dr;
		}
	}
}
