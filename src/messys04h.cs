/*
 * Looks up users in messys04h, checks their passwords and moves users between roles. Each public
 * method calls InitilizeParam, reads its inputs from SQLdb.GetParam and runs SQL built with
 * SqlText.Escape. Any exception goes to OnLogicBaseError, SQLdb is closed in finally, and
 * SendParam is returned either way. CheckUser signals a missing user or a wrong password by
 * clearing isSuccess and setting Msg. The other methods put a packed table under SYS04H or run
 * updates.
 */
namespace ObdaLin.ZENVATIA
{
	/// <summary>
	/// logic for 'messys04h'.
	/// </summary>
	public class messys04h : ObdaLin.DBAccess.logicBase
	{
		public messys04h()
		{
			// The table name, key column and default query are read by logicBase. CheckUser also
			// reuses KeyList when it packs its result.
			mainDataTable="messys04h";
			KeyList="user_no";
			mainSelectSQL="SELECT * FROM messys04h order by user_no";
		}

		public  ObdaLin.Framework.ExchData CheckUser(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string User_No=(string)SQLdb.GetParam["user_no"];
				string PWD=(string)SQLdb.GetParam["user_pwd"];
				// Escape doubles single quotes, so ab'c is sent as 'ab''c'. A null user_no gives
				// user_no='', because Escape returns null and the concatenation treats null as
				// empty.
				string sql="SELECT * FROM messys04h WHERE user_no='"+SqlText.Escape(User_No)+"'";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				if(dt.Rows.Count<1)
				{
					SQLdb.SendParam.isSuccess=false;
					SQLdb.SendParam["Msg"]=new ObdaLin.Framework.FrameError("用户名不存在!");

				}
				else if(dt.Rows[0]["user_pwd"].ToString()!=PWD)
				{
					// Only the first matching row's user_pwd is compared, as a string, with the
					// value that was supplied.
					SQLdb.SendParam.isSuccess=false;
					SQLdb.SendParam["Msg"]=new ObdaLin.Framework.FrameError("密码错误!");				

				}
				else
				{
					ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable(this.mainDataTable,this.KeyList);
					et.Pack(dt);
					SQLdb.SendParam["SYS04H"] = et;

				}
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

		public ObdaLin.Framework.ExchData GetDataUser(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string User_No=(string)SQLdb.GetParam["user_no"];
				string sql="SELECT * FROM messys04h WHERE user_no='"+SqlText.Escape(User_No)+"'";
				ObdaLin.Framework.ExchTable et = SQLdb.ExecuteExchTable(mainDataTable,KeyList, sql , ObdaLin.Framework.tagDBMoveMethod.dbWholeData);
				SQLdb.SendParam["SYS04H"] = et;				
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

		public ObdaLin.Framework.ExchData GetDataRoleUsers(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string Role_No=(string)SQLdb.GetParam["role_no"];			
				string sql="SELECT * FROM messys04h WHERE role_no='" +SqlText.Escape(Role_No) +"' order by user_no";
				System.Data.DataTable dt = SQLdb.ExecuteQuery(sql);
				ObdaLin.Framework.ExchTable et = new ObdaLin.Framework.ExchTable();
				et.Pack(dt);
				SQLdb.SendParam["SYS04H"] = et;
				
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
		//设置用户角色
		public ObdaLin.Framework.ExchData SetUserToRole(ObdaLin.Framework.ExchData Parameters)
		{
			InitilizeParam(Parameters);
			try
			{
				string Sql="";
				string Role_No=(string)SQLdb.GetParam["role_no"];
				string[] User_List=(string[])SQLdb.GetParam["user_list"];				
				
				//将用户加入角色
				
				for(int i=0;i<User_List.Length;i++)
				{
					// One UPDATE runs per listed user. An exception ends the loop, so later users
					// are not updated. An empty list runs no statements.
					Sql="UPDATE messys04h SET role_no ='" +SqlText.Escape(Role_No) +"' WHERE user_no='"+SqlText.Escape(User_List[i])+"'" ;
					SQLdb.ExecuteNonQuery(Sql);
				}			
				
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
