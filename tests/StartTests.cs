/*
 * Checks that menu items open report screens inside the main window and that the sales register
 * filters by date, reading report text back from the viewer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace NorreLix.Tests
{
	public class StartTests
	{
		public StartTests()
		{
			// xUnit creates a new instance for each test, so every test starts on emptied tables;
			// Reset also opens the main window if no connection exists yet.
			Db.Reset();
		}

		[Fact]
		public void MainWindowOpensEachScreenAsAnMdiChild()
		{
			Assert.Equal(System.Data.ConnectionState.Open, FrontClass.dbConnection.State);
			Assert.True(Ui.Main.IsMdiContainer);
			RPTDocStatus status = Ui.Open<RPTDocStatus>("Docket Status");
			Assert.Equal("Docket", status.reportName);
			Assert.Same(Ui.Main, status.MdiParent);
			Assert.Equal("Trading", Ui.Open<rptPnLPara>("Trading Account").Text);
		}

		[Fact]
		public void SalesRegisterListsTheSalesOfThePickedDates()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('410001','Sales Account')");
			Db.Exec("insert into Sales(vnum, date, DEBIT, CREDIT, price, AMOUNT) values ('S-1','2026-12-10','125001','410001',100,117), ('S-2','2026-12-20','125001','410001',50,58)");
			RptChalanRegNew reg = Ui.Open<RptChalanRegNew>("Sales Register");
			// 1 to 15 December covers S-1 (the 10th) but not S-2 (the 20th), so only S-1 should
			// appear.
			reg.CtrlDTFrom.Value = new DateTime(2026, 12, 1);
			reg.CtrlDTTo.Value = new DateTime(2026, 12, 15);
			Ui.Click(reg, "cmdRep");
			string shown = Ui.Shown(Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(reg, "CRViewer"));
			Assert.Contains("S-1", shown);
			Assert.Contains("Acme Press", shown);
			Assert.DoesNotContain("S-2", shown);
		}
	}
}
