/*
 * Exposes the server operations to remote clients through one MarshalByRefObject, so a client
 * holds a reference to this proxy and each call runs on the server side. Each method either
 * forwards its ExchData (or server name) to a static method of AppServer, or creates a new logic
 * object (a messys class or mespbrem) for that one call and returns its result. No state is kept
 * between calls: every request brings its own ExchData, and the objects built for it are local to
 * the method. Results come back as values such as DataTable, ExchData, string, bool or LoginUser.
 */
using System;
using System.Collections;
using System.Data;

namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// 类AppProxy,此类被引用于客户端,中间不能再包含对象,只能是值,所以将对AppServer的操作集中包装.
	/// </summary>
	public class AppProxy : MarshalByRefObject
	{
		/// <summary>
		/// 构造
		/// </summary>
		public AppProxy()	{}

		/// <summary>
		/// Returns the list built by AppServer.GetIdentityNames: one string[4] per file found in
		/// the folders below the service's dlls folder.
		/// </summary>
		public ArrayList GetIdentityNames()
		{
			return AppServer.GetIdentityNames();
		}
		public string[] GetActivatedServiceTypes()
		{
			return AppServer.GetActivatedServiceTypes();
		}
		/// <summary>
		/// Builds a new LoginUser from the given server name; nothing is looked up here.
		/// </summary>
		public ObdaLin.Framework.LoginUser GetServer(string APServer)
		{
			return AppServer.GetServer(APServer);
		}
		public DataTable SchemaTable(ObdaLin.Framework.ExchData Parameters)
		{
			return AppServer.SchemaTable(Parameters);
		}
		public ObdaLin.Framework.ExchData GetDataModuls(ObdaLin.Framework.ExchData Parameters)
		{
			// GetData is not declared in messys01h, so this runs the logicBase version with the
			// table, key and query set in the messys01h constructor.
			messys01h messys01h1 = new messys01h();
			return messys01h1.GetData(Parameters); 
		}
		public ObdaLin.Framework.ExchData GetDataProgs(ObdaLin.Framework.ExchData Parameters)
		{
			// Same inherited GetData, driven by the messys02h settings, whose main query joins
			// each program to its module.
			messys02h messys02h1 = new messys02h();
			return messys02h1.GetData(Parameters); 
		}
		public ObdaLin.Framework.ExchData GetDataModulProg(ObdaLin.Framework.ExchData Parameters)
		{
			// Returns the programs of one module ordered by seq_no, under the SYS02H key of the
			// result.
			messys02h messys02h1 = new messys02h();
			return messys02h1.GetDataModulProg(Parameters); 
		}


		public ObdaLin.Framework.ExchData GetDataProgNo(ObdaLin.Framework.ExchData Parameters)
		{
			// Returns the single program whose prog_no is given, also under SYS02H, so the client
			// reads both results the same way.
			messys02h messys02h1 = new messys02h();
			return messys02h1.GetDataProgNo(Parameters); 
		}

		public ObdaLin.Framework.ExchData GetDataProgControls(ObdaLin.Framework.ExchData Parameters)
		{
			// Controls of one program from messys03h, returned under SYS03H.
			messys03h messys03h1 = new messys03h();
			return messys03h1.GetDataProgControls(Parameters); 
		}
		
		/// <summary>
		/// 获取用户权限
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ObdaLin.Framework.ExchData GetDataRoleRigth(ObdaLin.Framework.ExchData Parameters)
		{
			messys06h messys06h1 = new messys06h();
			return messys06h1.GetDataRoleRigth(Parameters); 
		}
		/// <summary>
		/// 取窗口数据
		/// </summary>
		/// <param name="Parameters"></param>
		/// <returns></returns>
		public ObdaLin.Framework.ExchData GetDataFormControls(ObdaLin.Framework.ExchData Parameters)
		{
			// Controls of one form, returned under SYS03H like GetDataProgControls.
			messys03h messys03h1 = new messys03h();
			return messys03h1.GetDataFormControls(Parameters); 
		}

		public ObdaLin.Framework.ExchData GetDataProgGridControls(ObdaLin.Framework.ExchData Parameters)
		{
			// All grid column definitions of one program, enabled or not, under SYS03D1.
			messys03d1 messys03d1 = new messys03d1();
			return messys03d1.GetDataProgGridControls(Parameters); 
		}
		public ObdaLin.Framework.ExchData GetDataFormGridControls(ObdaLin.Framework.ExchData Parameters)
		{
			// Only the enabled columns of one grid on one form, ordered by col_index, under
			// SYS03D1.
			messys03d1 messys03d1 = new messys03d1();
			return messys03d1.GetDataFormGridControls(Parameters); 
		}
		public DataTable GetFldValue(ObdaLin.Framework.ExchData Parameters)
		{
			// Returns null rather than an empty table when KeyList and ValueList give no
			// condition; GetDataValue behaves the same way.
			return AppServer.GetFldValue(Parameters); 
		}
		public DataTable GetDataValue(ObdaLin.Framework.ExchData Parameters)
		{
			return AppServer.GetDataValue(Parameters); 
		}
		public DataTable ExecuteQuery(ObdaLin.Framework.ExchData Parameters)
		{
			return AppServer.ExecuteQuery(Parameters); 
		}
		public bool ExecuteNonQuery(ObdaLin.Framework.ExchData Parameters)
		{
			// True only when the statement affected at least one row.
			return AppServer.ExecuteNonQuery(Parameters); 
		}
		public string NoSEQ(ObdaLin.Framework.ExchData Parameters)
		{
			// Next sequence text for SeqField: the current maximum plus one as four digits, or
			// 0001 when no value is found.
			return AppServer.NoSEQ(Parameters); 
		}

		public ObdaLin.Framework.ExchData DoSure(ObdaLin.Framework.ExchData Parameters)
		{
			// Marks the row with the given guid as approved and returns the approval flag, user
			// and date.
			return AppServer.DoSure(Parameters); 
		}

		public ObdaLin.Framework.ExchData GetDataModulTable(ObdaLin.Framework.ExchData Parameters)
		{
			messys12h messys12h1 = new messys12h();
			return messys12h1.GetDataModulTable(Parameters); 
		}

		public ObdaLin.Framework.ExchData GetDataTable(ObdaLin.Framework.ExchData Parameters)
		{
			messys12h messys12h1 = new messys12h();
			return messys12h1.GetDataTable(Parameters); 
		}


		public ObdaLin.Framework.ExchData GetDataTables(ObdaLin.Framework.ExchData Parameters)
		{
			messys12h messys12h1 = new messys12h();
			// GetDataTables goes to the inherited GetData of messys12h, while GetDataTable and
			// GetDataModulTable call their own methods of that class.
			return messys12h1.GetData(Parameters); 
		}

		public ObdaLin.Framework.ExchData GetDataTabColumns(ObdaLin.Framework.ExchData Parameters)
		{
			messys12d1 messys12d1 = new messys12d1();
			// Column definitions come from GetDataTableStruct of messys12d1.
			return messys12d1.GetDataTableStruct(Parameters); 
		}
		public ObdaLin.Framework.ExchData GetDataUserMenu(ObdaLin.Framework.ExchData Parameters)
		{
			messys06h messys06h1 = new messys06h();
			return messys06h1.GetDataUserMenu(Parameters); 
		}
		public ObdaLin.Framework.ExchData GetDataUsers(ObdaLin.Framework.ExchData Parameters)
		{
			messys04h messys04h1 = new messys04h();
			return messys04h1.GetData(Parameters); 
		}
		//登录判断
		public ObdaLin.Framework.ExchData CheckUser(ObdaLin.Framework.ExchData Parameters)
		{
			messys04h messys04h1 = new messys04h();
			return messys04h1.CheckUser(Parameters); 
		}
		//获取该用户分配的角色,返回Sys04H
		public ObdaLin.Framework.ExchData GetDataUser(ObdaLin.Framework.ExchData Parameters)
		{
			messys04h messys04h1 = new messys04h();
			return messys04h1.GetDataUser(Parameters); 
		}
		//获取该角色分配的用户,返回Sys04H
		public ObdaLin.Framework.ExchData GetDataRoleUsers(ObdaLin.Framework.ExchData Parameters)
		{
			messys04h messys04h1 = new messys04h();
			return messys04h1.GetDataRoleUsers(Parameters); 
		}
		//获取角色
		public ObdaLin.Framework.ExchData GetDataRoles(ObdaLin.Framework.ExchData Parameters)
		{
			messys05h messys05h1 = new messys05h();
			return messys05h1.GetData(Parameters); 
		}
		public ObdaLin.Framework.ExchData GetDataRole(ObdaLin.Framework.ExchData Parameters)
		{
			messys05h messys05h1 = new messys05h();
			return messys05h1.GetDataRole(Parameters); 
		}


		//设定用户角色
		public ObdaLin.Framework.ExchData SetUserToRole(ObdaLin.Framework.ExchData Parameters)
		{
			messys04h messys04h1 = new messys04h();
			return messys04h1.SetUserToRole(Parameters); 
		}


		//主档查询
		public ObdaLin.Framework.ExchData GetDataSYS10H(ObdaLin.Framework.ExchData Parameters)
		{
			messys10h messys10h1 = new messys10h();
			return messys10h1.GetData(Parameters); 
		}
		


		/// <summary>
		/// Each SaveDataSYS method passes the client's ExchData to SaveData of a new instance of
		/// the matching messys class and returns its result unchanged.
		/// </summary>
		public ObdaLin.Framework.ExchData SaveDataSYS01H(ObdaLin.Framework.ExchData Parameters)
		{
			messys01h messys01h1 = new messys01h();
			return messys01h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS02H(ObdaLin.Framework.ExchData Parameters)
		{
			messys02h messys02h1 = new messys02h();
			return messys02h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS03H(ObdaLin.Framework.ExchData Parameters)
		{
			messys03h messys03h1 = new messys03h();
			return messys03h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS03D1(ObdaLin.Framework.ExchData Parameters)
		{
			messys03d1 messys03d1 = new messys03d1();
			return messys03d1.SaveData(Parameters); 
		}

		public ObdaLin.Framework.ExchData SaveDataSYS04H(ObdaLin.Framework.ExchData Parameters)
		{
			messys04h messys04h1 = new messys04h();
			return messys04h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS05H(ObdaLin.Framework.ExchData Parameters)
		{
			messys05h messys05h1 = new messys05h();
			return messys05h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS10H(ObdaLin.Framework.ExchData Parameters)
		{
			messys10h  messys10h1= new messys10h();
			return messys10h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS12H(ObdaLin.Framework.ExchData Parameters)
		{
			messys12h  messys12h1= new messys12h();
			return messys12h1.SaveData(Parameters); 
		}

		public ObdaLin.Framework.ExchData SaveDataSYS12D1(ObdaLin.Framework.ExchData Parameters)
		{
			messys12d1 messys12d1 = new messys12d1();
			return messys12d1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS14H(ObdaLin.Framework.ExchData Parameters)
		{
			messys14h messys14h1 = new messys14h();
			return messys14h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS15H(ObdaLin.Framework.ExchData Parameters)
		{
			messys15h messys15h1 = new messys15h();
			return messys15h1.SaveData(Parameters); 
		}
		public ObdaLin.Framework.ExchData SaveDataSYS16H(ObdaLin.Framework.ExchData Parameters)
		{
			messys16h messys16h1 = new messys16h();
			return messys16h1.SaveData(Parameters); 
		}

		

		public ObdaLin.Framework.RecordExist IsRecordExist(ObdaLin.Framework.ExchData Parameters)
		{
			// Checks for a duplicate key; a non-empty Guid excludes that row from the check, as
			// AppServer.IsRecordExist shows.
			return AppServer.IsRecordExist(Parameters);
		}
		public ObdaLin.Framework.ExchData PBValue(ObdaLin.Framework.ExchData Parameters)
		{
			// Looks up parameter values in messys10h by pb_no, falling back to the defaults sent
			// by the client.
			return AppServer.PBValue(Parameters);
		}
		//==========<REMARK>==============
		public ObdaLin.Framework.ExchData GetDataREMARK(ObdaLin.Framework.ExchData Parameters)
		{
			// Remarks are read for one code_no and code_key pair by mespbrem.GetData.
			mespbrem mesRemark = new mespbrem();
			return mesRemark.GetData(Parameters); 
		}

		public ObdaLin.Framework.ExchData SaveDataREMARK(ObdaLin.Framework.ExchData Parameters)
		{
			mespbrem mesRemark = new mespbrem();
			return mesRemark.SaveData(Parameters); 
		}

	}
}
