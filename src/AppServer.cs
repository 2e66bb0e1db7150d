/*
 * Holds the static server routines behind AppProxy. Each public entry taking ExchData first
 * creates a DBAccess through GetSQLdb from the LoginUser stored under __loginUser__, reads its
 * inputs (mostly through SQLdb.GetParam), and either returns a DataTable or value directly or
 * fills SQLdb.SendParam and returns it. Overloads taking a DBAccess do the actual work and are
 * reused by other routines, as AutoNOA does with IsRecordExist. Table and column names built into
 * SQL text are checked by SqlName, and quoted values are escaped by SqlValue. Apart from the
 * database, it lists the files below a dlls folder located through a service's registry entry, and
 * the remoting types registered in this process.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using ObdaLin.Framework;
using ObdaLin.DBAccess;

using System.Runtime.Remoting.Messaging;

namespace ObdaLin.ZENVATIA
{
	public class AppServer:MarshalByRefObject{

		public AppServer(){}
		public static ArrayList GetIdentityNames()
		{
			// The service's ImagePath registry value holds its executable path; everything from
			// the last backslash on is cut and dlls appended, so the search root is the dlls
			// folder beside the executable.
			string regPath="System\\CurrentControlSet\\Services\\ElritraService";
			string regName="ImagePath";
			string dllPath=ValidateUtil.RegGetValueLong(regPath,regName, "");
			dllPath=dllPath.Substring(0,dllPath.LastIndexOf("\\"))+"\\dlls";
			ArrayList fileList = new ArrayList();
			DirectoryInfo folderInfo = new DirectoryInfo(dllPath);
			// Only subfolders of dlls are walked; files lying directly in dlls are not listed.
			DirectoryInfo[] dirs=folderInfo.GetDirectories();
			foreach(DirectoryInfo di in dirs)
				fileList=GetFileList(fileList,di.FullName);

			return fileList;
		}
		/// <summary>
		/// Adds to fileList, depth first, every file in folderFullName and its subfolders;
		/// subfolders are handled before the folder's own files, so deeper files come first. The
		/// same list is passed down the recursion and returned.
		/// </summary>
		private static ArrayList GetFileList(ArrayList fileList,string folderFullName)
		{
			DirectoryInfo folderInfo = new DirectoryInfo(folderFullName);
			DirectoryInfo[] dirs=folderInfo.GetDirectories();
			foreach(DirectoryInfo di in dirs)
				fileList=GetFileList(fileList,di.FullName);

			FileInfo[] files=folderInfo.GetFiles();
			foreach(FileInfo fi in files)
			{
				// Entry layout: [0] name up to the first dot, [1] full file name, [2] name of the
				// folder holding it, [3] full path. Example: a.b.dll in folder x gives a, a.b.dll,
				// x and the full path; a name without a dot is used whole for [0].
				string[] file=new string[4];
				string FileName=fi.Name;
				int dotIndex=FileName.IndexOf(".");
				file[0]=dotIndex>=0?FileName.Substring(0,dotIndex):FileName;
				file[1]=fi.Name;
				file[2]=folderInfo.Name;
				file[3]=fi.FullName;
				fileList.Add(file);
			}
			return fileList;
		}

		public static string[] GetActivatedServiceTypes()
		{
			ArrayList typeList=new ArrayList();
			foreach(System.Runtime.Remoting.ActivatedServiceTypeEntry st in System.Runtime.Remoting.RemotingConfiguration.GetRegisteredActivatedServiceTypes())
			{
				// Each entry is TypeName, AssemblyName, the form of an assembly-qualified type
				// name.
				typeList.Add(st.TypeName+", "+st.AssemblyName);
			}
			string[] ret=new string[typeList.Count];
			for(int i=0;i<typeList.Count;i++)
			{
				ret[i]=(string)typeList[i];
			}
			return ret;
		}
		public static ObdaLin.Framework.LoginUser GetServer(string APServer)
		{
			return new ObdaLin.Framework.LoginUser(APServer);
		}

		/// <summary>
		/// 转义SQL字符串值中的单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		internal static string SqlValue(string value)
		{
			// Doubling each single quote keeps the value inside its quoted SQL literal: a'b
			// becomes a''b; null stays null.
			if(value==null)
				return null;
			return value.Replace("'","''");
		}

		/// <summary>
		/// 检查表名、字段名(可逗号分隔):只能由字母、数字、下划线、点与*组成,否则抛出异常
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		internal static string SqlName(string name)
		{
			// The pattern accepts null, the empty string, or a comma-separated list of names made
			// of word characters, dots and asterisks, such as a.prog_no, b.*; anything else, for
			// example two names separated only by a space or a name containing a quote, raises
			// ArgumentException before any SQL is built.
			if(name!=null && !System.Text.RegularExpressions.Regex.IsMatch(name,@"^(\s*[\w.*]+\s*(,\s*[\w.*]+\s*)*)?$"))
				throw new ArgumentException("名称不合法: "+name);
			return name;
		}

		//==================再次修改为改变连接字符串时用=============================
		/// <summary>
		/// 建立数据库连接
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public static DBAccess.DBAccess GetSQLdb(ObdaLin.Framework.ExchData Parameters)
		{
			// The caller must have put a LoginUser under __loginUser__; its connection string and
			// database type choose the DBAccess created, and the user is kept on it for later use
			// such as the sure_user of DoSure.
			LoginUser loginUser=(LoginUser)Parameters["__loginUser__"];
			string connectString=loginUser.ConnString;
			ObdaLin.Framework.tagDBType dbType=loginUser.DBType;
			ObdaLin.DBAccess.DBAccess SQLdb=ObdaLin.DBAccess.DBAccess.CreateDB(connectString,dbType);
			SQLdb.loginUser=loginUser;
			// The ExchData-based routines below read their inputs through SQLdb.GetParam after
			// this call.
			SQLdb.InitilizeParam(Parameters);
			return SQLdb;
		}

		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public static System.Data.DataTable ExecuteQuery(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);
			string sqlString=(string)SQLdb.GetParam["SQLString"];
			return SQLdb.ExecuteQuery(sqlString);
		}
		/// <summary>
		/// 用来代替ExecuteSQL，执行无返回值的操作
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public static bool ExecuteNonQuery(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);
			string sqlString=(string)SQLdb.GetParam["SQLString"];
			// A count of zero or less, such as an update that matched no row, gives false.
			int ret=SQLdb.ExecuteNonQuery(sqlString);
			bool sure=true;
			if(ret<=0)sure=false;
			return sure;
		}
		//获取表结构(仅ORAPBM 可用)
		public static System.Data.DataTable SchemaTable(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);

			// The table name is read under tabName; the work is done by the overload taking a
			// DBAccess.
			string tabName=(string)SQLdb.GetParam["tabName"];
			return AppServer.SchemaTable(SQLdb,tabName);
		}

		/// <summary>
		/// 实际创建SchemaTable 的逻辑
		/// 
		/// </summary>
		/// <param name="SQLdb"></param>
		/// <param name="tabName"></param>
		/// <returns></returns>
		public static System.Data.DataTable SchemaTable(DBAccess.DBAccess SQLdb, string tabName)
		{
			return SQLdb.SchemaTable(tabName);
		}

		public static System.Data.DataTable GetDataValue(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);

			string SQLString=(string)SQLdb.GetParam["SQLString"];
			string KeyList=(string)SQLdb.GetParam["KeyList"];
			string ValueList=(string)SQLdb.GetParam["ValueList"];

			System.Data.DataTable retDataTable=null;

			// With no condition from KeyList and ValueList the query is never run and null is
			// returned.
			string sqlCon=ObdaLin.Framework.ValidateUtil.SQLAddWhere(KeyList,ValueList);
			if(sqlCon.Length!=0)
			{
				string sqlOrder="";
				// A trailing order by is cut off so the extra condition goes before it, then put
				// back. Example: select * from t order by a with condition k='1' becomes select *
				// from t where k='1' order by a; if where already appears past the start, and is
				// used instead.
				int iOrderby=SQLString.ToLower().IndexOf(" order by ");
				if(iOrderby>0)
				{
					sqlOrder=SQLString.Substring(iOrderby);
					SQLString=SQLString.Substring(0,iOrderby);
				}
				if(SQLString.ToLower().IndexOf("where ")>0)
				{
					SQLString=SQLString+" and "+sqlCon;
				}
				else
				{
					SQLString=SQLString+" where "+sqlCon;
				}
				SQLString=SQLString+sqlOrder;
				retDataTable=SQLdb.ExecuteQuery(SQLString);
			}
			return retDataTable;
		}

		/// <summary>
		/// 批准
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public static ObdaLin.Framework.ExchData DoSure(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);
			string tabName=(string)SQLdb.GetParam["tabName"];
			string Guid=(string)SQLdb.GetParam["guid"];

			return AppServer.DoSure(SQLdb,tabName,Guid);
		}

		public static ObdaLin.Framework.ExchData DoSure(DBAccess.DBAccess SQLdb,string tabName,string guid)
		{
			// The row is marked with Y, the current user's UserNo and the date from
			// ValidateUtil.Date_GetDate.
			string Sure_YN="Y";
			string Sure_User=SQLdb.loginUser.UserNo;
			string Sure_Date=ObdaLin.Framework.ValidateUtil.Date_GetDate();

			string sqlString=" update "+SqlName(tabName)+" "+
				" Set sure_yn='"+Sure_YN+
				"',sure_user='"+SqlValue(Sure_User)+
				"',sure_date='"+Sure_Date+
				"' where guid='"+SqlValue(guid)+"'";
			// The affected-row count is not checked; the three values go back in SendParam either
			// way, for the client to show without reading the row again.
			SQLdb.ExecuteNonQuery(sqlString);
			SQLdb.SendParam["Sure_YN"]=Sure_YN;
			SQLdb.SendParam["Sure_User"]=Sure_User;
			SQLdb.SendParam["Sure_Date"]=Sure_Date;
			return SQLdb.SendParam;
		}





		public static string NoSEQ(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);
			string SeqField=(string)SQLdb.GetParam["SeqField"];
			string TabName=(string)SQLdb.GetParam["TabName"];
			string KeyList=(string)SQLdb.GetParam["KeyList"];
			string ValueList=(string)SQLdb.GetParam["ValueList"];
			return NoSEQ(SQLdb,SeqField,TabName,KeyList,ValueList);
		}

		public static string NoSEQ(ObdaLin.DBAccess.DBAccess SQLdb,string SeqField,string TabName,string KeyList,string ValueList)
		{
			// max() runs over the rows matching KeyList and ValueList, or over the whole table
			// when they give no condition.
			string SQLString="select max("+SqlName(SeqField)+") from "+SqlName(TabName);
			string sqlCon=ObdaLin.Framework.ValidateUtil.SQLAddWhere(KeyList,ValueList);
			if(sqlCon.Length!=0)
				SQLString=SQLString+" where "+sqlCon;
			string newSeq="0001";
			DataTable SeqTable=SQLdb.ExecuteQuery(SQLString);
			// An empty match gives one row holding NULL, so the DBNull check falls back to the
			// default 0001.
			if(SeqTable!=null && SeqTable.Rows.Count>0 && !(SeqTable.Rows[0][0] is DBNull))
			{

				int d=Convert.ToInt32(SeqTable.Rows[0][0]);
				// Adding 10001 both adds one and places a leading 1 that keeps the zero padding,
				// which Substring(1) then drops. Example: max 12 gives 10013, then 0013.
				d+=10001;
				newSeq=Convert.ToString(d);
				newSeq=newSeq.Substring(1);
			}

			return newSeq;
		}

		//判断记录是否已存在
		public static RecordExist IsRecordExist(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);
			// Unlike the other entries, inputs are read straight from Parameters, under TableName,
			// KeyList, ValueList and Guid.
			string TableName=(string)Parameters["TableName"];	//要获取数据的表名
			string KeyList=(string)Parameters["KeyList"];	//多个KEY , 分隔
			string ValueList=(string)Parameters["ValueList"];	//对应的多个VALUE,也以 , 分隔
			string Guid=(string)Parameters["Guid"];
			return IsRecordExist(SQLdb,TableName,KeyList,ValueList,Guid);
		}

		//判断是否存在
		public static RecordExist IsRecordExist(ObdaLin.DBAccess.DBAccess SQLdb,string TableName,string KeyList,string ValueList,string Guid)
		{
			RecordExist reRecordExist;
			reRecordExist=new RecordExist();
			// Missing inputs only set MsgString; processing goes on.
			if (TableName.Trim()=="" || KeyList.Trim()=="" || ValueList.Trim()=="")
			{
				reRecordExist.MsgString="所传参不足：TableName,KeyList,ValueList";
			}
			string SQLString="select guid from "+SqlName(TableName)+" ";
			string sqlCon=ObdaLin.Framework.ValidateUtil.SQLAddWhere(KeyList,ValueList);
			// When SQLAddWhere yields no condition, the note is appended and no query runs, so
			// IsRecordExist keeps the value the new RecordExist gave it.
			if (sqlCon=="")
			{
				reRecordExist.MsgString=reRecordExist.MsgString+"; Keys与Values不同";
			}
			else
			{
				SQLString=SQLString+" where "+sqlCon;
				// A non-empty Guid excludes that row, so a record being saved again is not counted
				// as a duplicate of itself.
				if (Guid.Trim().Length!=0)
				{
					SQLString=SQLString+" and guid<>'"+SqlValue(Guid)+"'";
				}
				DataTable SeqTable=SQLdb.ExecuteQuery(SQLString);

				// Any matching row means the key values are already taken.
				if(SeqTable.Rows.Count>0)
					reRecordExist.IsRecordExist=true;
				SeqTable.Dispose();
			}
			return reRecordExist;
		}
		public static ObdaLin.Framework.ExchData PBValue(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);
			return PBValue(SQLdb);
		}

		//获取各模块键值
		//KeyList为pb_no,pb_value,分号分隔
		public static ObdaLin.Framework.ExchData PBValue(ObdaLin.DBAccess.DBAccess SQLdb)
		{
			try
			{
				// KeyList holds pairs pb_no,default separated by semicolons. Example: A1,X;B2,Y
				// with A1 found holding 5 and B2 not found gives SendParam A1=5 and B2=Y.
				string KeyList=(string)SQLdb.GetParam["KeyList"];	//多个KEY , 分隔
                string[] ss = KeyList.Split(';');
                foreach (string s in ss)
                {
                    string[] ss1 = s.Split(',');
                    string Pb_No = ss1[0];
                    string Pb_Value = ss1[1];
                    string SQLString = "SELECT pb_value FROM messys10h where pb_no='" + SqlValue(Pb_No) + "'";
                    DataTable SeqTable = SQLdb.ExecuteQuery(SQLString);
                    if (SeqTable.Rows.Count > 0)
                    {
                        // The client's default is kept unless messys10h has a row for this pb_no.
                        Pb_Value = SeqTable.Rows[0][0].ToString();
                    }
                    SQLdb.SendParam[Pb_No] = Pb_Value;
                }
			}
			catch(Exception FrameErr)
			{
				// An error, such as a pair without a comma, stops the remaining pairs; pairs
				// already done stay in SendParam and the error is stored under apperror.
				SQLdb.SendParam["apperror"]=new ObdaLin.Framework.FrameError(FrameErr,FrameErr.Message);
			}
			finally
			{
				// SQLdb is closed on every path before SendParam is returned.
				SQLdb.Close();
			}
			return SQLdb.SendParam;
		}

		public static System.Data.DataTable GetFldValue(ObdaLin.Framework.ExchData Parameters)
		{
			DBAccess.DBAccess SQLdb=GetSQLdb(Parameters);

			string tabName=(string)SQLdb.GetParam["tabName"];
			string FldList=(string)SQLdb.GetParam["FldList"];
			string KeyList=(string)SQLdb.GetParam["KeyList"];
			string ValueList=(string)SQLdb.GetParam["ValueList"];
			return GetFldValue(SQLdb,tabName,FldList,KeyList,ValueList);
		}
		//返回第一个值

		public static object GetOneValue(ObdaLin.DBAccess.DBAccess SQLdb,string tabName,string FldList,string KeyList,string ValueList)
		{

			DataTable dt=AppServer.GetFldValue(SQLdb,tabName,FldList,KeyList,ValueList);
			object retObj=null;
			if(dt!=null && dt.Rows.Count>0)
			{
				// First column of the first row, or null when there was no condition or no row.
				retObj=dt.Rows[0][0];
			}
			return retObj;
		}

		public static System.Data.DataTable GetFldValue(ObdaLin.DBAccess.DBAccess SQLdb,string tabName,string FldList,string KeyList,string ValueList)
		{
			System.Data.DataTable retDataTable=null;
			// Both the field list and the table name pass SqlName, so FldList may name several
			// columns separated by commas.
			string SQLString=" select "+SqlName(FldList)+" from "+SqlName(tabName);
			string sqlCon=ObdaLin.Framework.ValidateUtil.SQLAddWhere(KeyList,ValueList);
			// Without a condition nothing is queried and null is returned, so the whole table is
			// never read here.
			if(sqlCon.Length!=0)
			{
				SQLString=SQLString+" where "+sqlCon;

				retDataTable=SQLdb.ExecuteQuery(SQLString);
			}
			return retDataTable;
		}

		//=============================================================
		//			自动编号！！
		//=============================================================

		//sys_id,sys_code,tableName,filedName,KeyCode

		//取批号
		//格式:sys_id=',sys_code=',tableName=',KeyCode=',ValueList=
		//返回:NOA
		public static string AutoNOA(ObdaLin.DBAccess.DBAccess SQLdb,string Sys_Date,string Sys_Id,string Sys_Code,string TableName,string KeyCode,string ValueList)
		{
			DateTime tm;
			// An unparsable Sys_Date returns an empty string at once.
			try
			{
				tm=DateTime.Parse(Sys_Date);
			}
			catch(Exception)
			{
				return "";
			}

			DataTable temp=null;
			string SQLString="";
			// Defaults used when messys14h has no row for Sys_Id and Sys_Code: yearly numbering
			// with four digits.
			string Sys_Type="2";//2=YY,3=YYMM,4=YYMMDD
			int Sys_Len=4;

			string Year=tm.Year.ToString().Trim();//YY
			string Month=tm.Month.ToString().Trim();//MM
			string Day=tm.Day.ToString().Trim();//DD
			// Month and day are padded to two digits, both for the prefix and for the counter
			// column name sys_MM.
			if(Month.Length!=2)
				Month="0"+Month;
			if(Day.Length!=2)
				Day="0"+Day;


			SQLString="select * from messys14h where sys_id='"+SqlValue(Sys_Id)+"' and sys_code='"+SqlValue(Sys_Code)+"'";
			temp=SQLdb.ExecuteQuery(SQLString);
			if(temp!=null && temp.Rows.Count>0)
			{
				Sys_Type=temp.Rows[0]["sys_type"].ToString();//2=YY,3=YYMM,4=YYMMDD
				Sys_Len=Convert.ToInt32(temp.Rows[0]["sys_len"]);
			}


			string retStr="A";
			// Counter column: sys_13 holds the yearly counter for type 2; types 3 and 4 use the
			// column of the month, such as sys_05, so type 4 counts within the month and has the
			// day only in the prefix.
			string FldCode="sys_"+Month;
			switch (Sys_Type)
			{
				case "2":
				case "3":
				case "4":
					// The prefix is A plus the last two digits of the four-digit year, then the
					// month for type 3, month and day for type 4.
					retStr=retStr+Year.Substring(2,2);
					if(Sys_Type=="2")
					{
						FldCode="sys_13";
					}
					else
					{
						retStr=retStr+Month;
						if(Sys_Type=="4")
						{
							retStr=retStr+Day;
						}
					}

					// The counters live in one messys15h row per Sys_Id, Sys_Code and four-digit
					// year; a defaulted row is created when none exists.
					SQLString="select * from messys15h where sys_id='"+SqlValue(Sys_Id)+"' and sys_code='"+SqlValue(Sys_Code)+"'"
						+" and sys_yy='"+Year+"'";
					temp=SQLdb.ExecuteQuery(SQLString);
					if(temp.Rows.Count==0)
					{
						DataRow drNew=ObdaLin.Framework.ValidateUtil.DataRowNewDefault(temp);
						temp.Rows.Add(drNew);
						temp.Rows[0]["sys_id"]=Sys_Id;
						temp.Rows[0]["sys_code"]=Sys_Code;
						temp.Rows[0]["sys_yy"]=Year;

					}
					int iSeq=Convert.ToInt32(temp.Rows[0][FldCode]);

					string NoSEQ="";
					RecordExist rstemp;
					// Each try raises the counter and pads it to Sys_Len digits by keeping the
					// last Sys_Len characters of a zero-led string; numbers already used in
					// TableName under KeyCode are skipped. Example: type 3, length 4, month 05,
					// year digits yy and stored counter 12 first try 13, giving Ayy050013.
					do
					{
						++iSeq;
						NoSEQ="0000000000000000"+iSeq.ToString();
						NoSEQ=NoSEQ.Substring(NoSEQ.Length-Sys_Len);
						rstemp=IsRecordExist(SQLdb,TableName,KeyCode,retStr+NoSEQ,"");
					}while(rstemp.IsRecordExist==true);
					// The last number handed out is written back, and the counter row is passed to
					// SQLdb through AssignToExchTable under messys15h.
					temp.Rows[0][FldCode]=iSeq;
					retStr=retStr+NoSEQ;
					ExchTable xTable=new ExchTable();
					xTable.DataTable=temp;
					SQLdb.AssignToExchTable("messys15h",xTable);
					break;
				// Any other sys_type returns just A.
				default:
					break;
			}
			return retStr;
		}

	}
}
