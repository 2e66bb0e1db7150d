using System;
using System.Data;
using ObdaLin.Framework;
using Xunit;

namespace ObdaLin.ZENVATIA.Tests
{
	/// <summary>
	/// The rules that the calls rest on: numbering, approval, existence, saving and errors.
	/// </summary>
	public class RecordRuleTests:ClientTestBase
	{
		[Fact]
		public void SQLAddWhere_JoinsKeysAndValuesOrGivesEmpty()
		{
			Assert.Equal("a='x''y' and b='2'",ValidateUtil.SQLAddWhere("a, b","x'y,2"));
			Assert.Equal("",ValidateUtil.SQLAddWhere("","1"));
			Assert.Equal("",ValidateUtil.SQLAddWhere("a",null));
			Assert.Equal("",ValidateUtil.SQLAddWhere("a,b","1"));
		}

		[Fact]
		public void NoSEQ_StartsAt0001AndFollowsTheLargest()
		{
			ExchData parameters=Params("SeqField","seq","TabName","t_bill","KeyList","bill_no","ValueList","B1");
			Assert.Equal("0001",proxy.NoSEQ(parameters));
			Sql("insert into t_bill (guid,bill_no,seq) values ('g1','B1','0002'),('g2','B1','0009'),('g3','B2','0042')");
			Assert.Equal("0010",proxy.NoSEQ(parameters));
		}

		[Fact]
		public void DoSure_ApprovesTheRowAsTheLoginUser()
		{
			Sql("insert into t_bill (guid,bill_no) values ('g1','B1'),('g2','B2')");
			ExchData parameters=Params("tabName","t_bill","guid","g1");
			((LoginUser)parameters["__loginUser__"]).UserNo="T_U1";

			ExchData result=proxy.DoSure(parameters);
			Assert.Equal("Y",result["Sure_YN"]);
			DataTable rows=proxy.ExecuteQuery(Params("SQLString","select guid,sure_yn,sure_user,sure_date from t_bill order by guid"));
			Assert.Equal(new object[]{"g1","Y","T_U1",DateTime.Today},rows.Rows[0].ItemArray);
			Assert.Equal(DBNull.Value,rows.Rows[1]["sure_yn"]);
		}

		[Fact]
		public void IsRecordExist_ExcludesTheGivenGuidAndReportsUnevenKeys()
		{
			Sql("insert into t_bill (guid,bill_no,seq) values ('g1','B1','1')");

			Assert.True(proxy.IsRecordExist(Params("TableName","t_bill","KeyList","bill_no,seq","ValueList","B1,1","Guid","")).IsRecordExist);
			Assert.False(proxy.IsRecordExist(Params("TableName","t_bill","KeyList","bill_no,seq","ValueList","B1,1","Guid","g1")).IsRecordExist);
			RecordExist uneven=proxy.IsRecordExist(Params("TableName","t_bill","KeyList","bill_no,seq","ValueList","B1","Guid",""));
			Assert.False(uneven.IsRecordExist);
			Assert.Contains("Keys与Values不同",uneven.MsgString);
		}

		[Fact]
		public void AutoNOA_NumbersByYearMonthAndDaySkippingNumbersInUse()
		{
			Save(proxy.SaveDataSYS14H,"messys14h",new object[]{"T_S","YY","2",3},new object[]{"T_S","YYMM","3",4},new object[]{"T_S","YYMMDD","4",4});
			Sql("insert into t_bill (guid,bill_no) values ('g1','A25002')");
			DBAccess.DBAccess SQLdb=AppServer.GetSQLdb(Params());

			Assert.Equal("A25001",AppServer.AutoNOA(SQLdb,"2025-03-09","T_S","YY","t_bill","bill_no",""));
			Assert.Equal("A25003",AppServer.AutoNOA(SQLdb,"2025-03-09","T_S","YY","t_bill","bill_no",""));
			Assert.Equal(3,AppServer.GetOneValue(SQLdb,"messys15h","sys_13","sys_id,sys_code,sys_yy","T_S,YY,2025"));
			Assert.Equal("A25030001",AppServer.AutoNOA(SQLdb,"2025-03-09","T_S","YYMM","t_bill","bill_no",""));
			Assert.Equal(1,AppServer.GetOneValue(SQLdb,"messys15h","sys_03","sys_id,sys_code,sys_yy","T_S,YYMM,2025"));
			Assert.Equal("A2503090001",AppServer.AutoNOA(SQLdb,"2025-03-09","T_S","YYMMDD","t_bill","bill_no",""));
			Assert.Equal("A2503090002",AppServer.AutoNOA(SQLdb,"2025-03-09","T_S","YYMMDD","t_bill","bill_no",""));
		}

		[Fact]
		public void SaveData_AddsChangesAndDeletesRows()
		{
			Save(proxy.SaveDataSYS01H,"messys01h",new object[]{"T_M1","one",1},new object[]{"T_M2","two",2});
			DataTable modules=Rows(proxy.GetDataModuls(Params()),"messys01h");
			modules.Select("modul_no='T_M1'")[0]["modul_nm"]="first";
			modules.Select("modul_no='T_M2'")[0].Delete();
			modules.Rows.Add("T_M3","three",3);
			ExchTable exchTable=new ExchTable("messys01h","modul_no");
			exchTable.DataTable=modules;

			AssertSuccess(proxy.SaveDataSYS01H(Params("messys01h",exchTable)));
			DataTable saved=Rows(proxy.GetDataModuls(Params()),"messys01h");
			Assert.Equal(new[]{"first","three"},Column(saved,"modul_nm","modul_no like 'T_%'"));
		}

		[Fact]
		public void Error_ReachesTheClientAsAppError()
		{
			Save(proxy.SaveDataSYS01H,"messys01h",new object[]{"T_M1","one",1});
			DataTable modules=Rows(proxy.GetDataModuls(Params()),"messys01h");
			modules.Rows.Add("T_M1","again",2);
			ExchTable exchTable=new ExchTable("messys01h","modul_no");
			exchTable.DataTable=modules;

			ExchData result=proxy.SaveDataSYS01H(Params("messys01h",exchTable));
			Assert.False(result.isSuccess);
			Assert.Contains("duplicate key",((FrameError)result["apperror"]).Message);
		}
	}
}
