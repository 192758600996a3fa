/*
 * Drives the production screens end to end against a freshly seeded database and reads back what
 * each report viewer shows. Each test inserts its own dockets, requisitions, issue slips, challans
 * or sales rows, opens a form through `Ui.Open` by its menu caption, sets controls, and clicks a
 * button. It then parses the rendered report text with `Rows` and `Num`, or checks the grid,
 * message boxes, database and exported workbook. The helpers `DocketReg` and `Register` wrap the
 * two register forms, and `BillPendingDockets`, `BillPendingForm` and `PendingChalans` build the
 * shared fixtures for the bill-pending and challan-status tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxMSFlexGridLib;
using CrystalDecisions.Windows.Forms;
using OfficeOpenXml;
using Xunit;

namespace NorreLix.Tests
{
	/// <summary>Dockets, requisitions, issues and delivery challans: their reports, registers and writes.</summary>
	public class ProductionTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so this constructor clears the database
		/// before each one. It then seeds two parties with addresses, product account 510001 and
		/// stock item 600001, which the tests look up by code.
		/// </summary>
		public ProductionTests()
		{
			Db.Reset();
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('125002','Bolt Traders'), ('510001','Wall Calendar'), ('600001','Art Paper')");
			Db.Exec("insert into CompanyDetails(code, Address_1) values ('125001','Mall Road'), ('125002','Canal Bank')");
			Db.Exec("insert into Stock(StockACC, name, unit) values ('600001','Art Paper','Sheet')");
		}

		// J08
		[Fact]
		public void DocketStatusShowsEachLineWithItsDeliveriesAndBills()
		{
			// FD-2's line is there to show that only FD-1's lines are listed. For the Calendar
			// line (sno 1), challans deliver 30 + 20 = 50, leaving 100 − 50 = 50. Sales bill 300 +
			// 100 = 400 of its 1000 amount, leaving 600.
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('FD-1','2026-12-01','125001'), ('FD-2','2026-12-02','125001')");
			Db.Exec("insert into Docket(sno, FD, ProdDesc, Qty, Rate, Amount) values (1,'FD-1','Calendar',100,10,1000), (2,'FD-1','Diary',40,5,200), (3,'FD-2','Poster',10,1,10)");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, Qty) values ('A-1',1,30), ('A-2',1,20)");
			Db.Exec("insert into Sales(sno, vnum, AMOUNT) values (1,'S-1',300), (1,'S-2',100)");
			RPTDocStatus form = Ui.Open<RPTDocStatus>("Docket Status");
			Ui.Get<ComboBox>(form, "cmbDocketNo").Text = "FD-1";
			Ui.Click(form, "cmdEnter");
			// `LastReport` gives the text of the most recent report the form opened, and `Rows`
			// picks its DocketStatus table out of that text.
			List<Dictionary<string, string>> lines = Rows(Ui.LastReport(), "DocketStatus");
			Assert.Equal(new[] { "Calendar", "Diary" }, lines.Select(l => l["name"]).OrderBy(n => n));
			Dictionary<string, string> calendar = lines.Single(l => l["name"] == "Calendar");
			Assert.Equal(50m, Num(calendar["qty_issued"]));
			Assert.Equal(50m, Num(calendar["balance"]));
			Assert.Equal(400m, Num(calendar["suppliedrs"]));
			Assert.Equal(600m, Num(calendar["balancers"]));
			Assert.Equal("Acme Press Mall Road", calendar["party"]);
			Assert.False(form.Visible);
		}

		// J09
		[Fact]
		public void DocketIssuesListTheIssueSlipsOfTheDocketsRequisitions()
		{
			// FD-2 has its own requisition and issue slip, so the single row proves the report
			// follows only FD-1's chain: docket, then requisition, then issue slip. The item name
			// comes from Stock via ItemCode, and the party name from AccountMaster without the
			// address.
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code, OrderDesc) values ('FD-1','2026-12-01','125001','Calendars'), ('FD-2','2026-12-02','125002','Diaries')");
			Db.Exec("insert into RequisitionSlipMaster(RqNo, DocketNo) values ('RQ-1','FD-1'), ('RQ-2','FD-2')");
			Db.Exec("insert into IssueSlipMaster(IssueSlipNumber, RqNo, Date) values ('IS-1','RQ-1','2026-12-03'), ('IS-2','RQ-2','2026-12-04')");
			Db.Exec("insert into IssueSlip(IssueSlipNumber, ItemCode, Quantity) values ('IS-1','600001',250), ('IS-2','600001',99)");
			RPTDocStatus form = Ui.Open<RPTDocStatus>("Docket Status");
			Ui.Get<ComboBox>(form, "cmbDocketNo").Text = "FD-1";
			Ui.Click(form, "cmdIssue");
			Dictionary<string, string> issue = Rows(Ui.LastReport(), "DocketIssues").Single();
			Assert.Equal("IS-1", issue["issueslipnumber"]);
			Assert.Equal("Art Paper", issue["name"]);
			Assert.Equal(250m, Num(issue["quantity"]));
			Assert.Equal("Acme Press", issue["partyname"]);
		}

		// J08, J09: the docket must be one of the list
		[Fact]
		public void DocketStatusAndIssuesRefuseADocketNotInTheList()
		{
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('FD-1','2026-12-01','125001')");
			RPTDocStatus form = Ui.Open<RPTDocStatus>("Docket Status");
			// "FD" begins a real docket number but is not an item of the list. Both buttons must
			// refuse it with the same message, and neither may produce a report.
			Ui.Get<ComboBox>(form, "cmbDocketNo").Text = "FD";
			List<string> shown = Ui.Answer(delegate { Ui.Click(form, "cmdEnter"); Ui.Click(form, "cmdIssue"); });
			Assert.Equal(new[] { "Invalid Docket Number", "Invalid Docket Number" }, shown);
			Assert.True(form.Visible);
		}

		// J10
		[Fact]
		public void DocketRegisterListsTheDocketsOfThePrefix()
		{
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code, OrderDesc) values ('FD-1','2026-12-01','125001','Calendars'), ('IDN-1','2026-12-02','125001','Diaries')");
			Db.Exec("insert into Docket(sno, FD, ProdDesc, Qty, Balance) values (1,'FD-1','Wall Calendar',100,40), (2,'IDN-1','Diary',50,50)");
			// The prefix "FD" keeps FD-1 and drops IDN-1. The balance comes straight from the
			// Docket line's stored Balance, not from challans.
			Dictionary<string, string> line = Rows(DocketReg("RBAll", "FD"), "DocketRegister").Single();
			Assert.Equal("FD-1", line["fd"]);
			Assert.Equal("Acme Press, Mall Road", line["name"]);
			Assert.Equal(40m, Num(line["balance"]));
		}

		// J10: Delivery Pending keeps balances above 1% of the order; Dated keeps the period, both days included
		[Fact]
		public void DocketRegisterPendingAndDatedChooseTheirDockets()
		{
			// Each order is 100, so 1% is 1. FD-1 (balance 2) is kept, FD-2 (exactly 1) is
			// dropped, FD-3 (null balance) is kept and FD-4 (0) is dropped. For Dated, FD-1 falls
			// before the period and FD-4 after it, while FD-2 and FD-3 sit on its first and last
			// days.
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('FD-1','2026-11-20','125001'), ('FD-2','2026-12-01','125001'), ('FD-3','2026-12-10','125001'), ('FD-4','2026-12-11','125001')");
			Db.Exec("insert into Docket(sno, FD, Qty, Balance) values (1,'FD-1',100,2), (2,'FD-2',100,1), (3,'FD-3',100,null), (4,'FD-4',100,0)");
			Assert.Equal(new[] { "FD-1", "FD-3" }, Rows(DocketReg("RBPending", "FD"), "DocketRegister").Select(r => r["fd"]));
			Assert.Equal(new[] { "FD-2", "FD-3" }, Rows(DocketReg("RBDated", "FD", new DateTime(2026, 12, 1), new DateTime(2026, 12, 10)), "DocketRegister").Select(r => r["fd"]));
		}

		// J11
		[Fact]
		public void BillPendingValueRegisterShowsTheUnbilledAmountOfEachLine()
		{
			// FD-1 has 1000 ordered and 300 + 100 billed, so 600 is unbilled. FD-2's 500 is fully
			// billed by S-3 and drops out. An empty prefix leaves the dockets of every prefix in
			// play.
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('FD-1','2026-12-01','125001'), ('FD-2','2026-12-02','125002')");
			Db.Exec("insert into Docket(sno, FD, ProdDesc, Qty, Rate, Amount) values (1,'FD-1','Calendar',100,10,1000), (2,'FD-2','Diary',50,10,500)");
			Db.Exec("insert into Sales(sno, vnum, AMOUNT) values (1,'S-1',300), (1,'S-2',100), (2,'S-3',500)");
			string shown = DocketReg("RBPending2", "");
			// The shown text names the report class, so this confirms the value variant of the
			// register was chosen.
			Assert.Contains("RPTDocketRegisterValue", shown);
			Dictionary<string, string> line = Rows(shown, "DocketRegister").Single();
			Assert.Equal("FD-1", line["fd"]);
			Assert.Equal(1000m, Num(line["qty_ordered"]));
			Assert.Equal(600m, Num(line["balance"]));
		}

		// J12
		[Fact]
		public void RequisitionRegisterListsTheRequisitionsOfThePeriod()
		{
			Db.Exec("insert into RequisitionSlipMaster(RqNo, DocketNo, OrderingId, Date) values ('RQ-1','FD-1','OP-7','2026-12-05'), ('RQ-2','FD-1','OP-7','2026-12-20')");
			Db.Exec("insert into RequisitionSlip(RqNo, ItemCode, QuantityDemanded) values ('RQ-1','600001',500), ('RQ-2','600001',10)");
			// RQ-2 is dated after the end of the period, so only RQ-1 remains. The item name is
			// resolved through Stock.
			string shown = Register("Requisition Register", new DateTime(2026, 12, 1), new DateTime(2026, 12, 15));
			Dictionary<string, string> line = Rows(shown, "ReqRegister").Single();
			Assert.Equal("RQ-1", line["rqno"]);
			Assert.Equal("Art Paper", line["name"]);
			Assert.Equal(500m, Num(line["quantitydemanded"]));
			// The caption prints the start date in the current culture's short date format.
			Assert.Contains("from: " + new DateTime(2026, 12, 1).ToShortDateString(), shown);
		}

		// J13
		[Fact]
		public void IssueRegisterListsTheIssuesOfThePeriod()
		{
			// IS-2 is dated before the period starts and must be left out.
			Db.Exec("insert into IssueSlipMaster(IssueSlipNumber, RqNo, Date) values ('IS-1','RQ-1','2026-12-15'), ('IS-2','RQ-1','2026-11-30')");
			Db.Exec("insert into IssueSlip(IssueSlipNumber, ItemCode, Quantity) values ('IS-1','600001',250), ('IS-2','600001',99)");
			string shown = Register("Issue Register", new DateTime(2026, 12, 1), new DateTime(2026, 12, 15));
			Dictionary<string, string> line = Rows(shown, "IssueRegister").Single();
			Assert.Equal("IS-1", line["issueslipnumber"]);
			Assert.Equal("Art Paper", line["name"]);
			Assert.Equal(250m, Num(line["quantity"]));
		}

		// J14
		[Fact]
		public void DeliveryChalanRegisterListsTheChalansOfThePeriod()
		{
			// The register names the product by following the challan's sno to Docket.ProdCode and
			// then to AccountMaster. A-2 falls after the period ends.
			Db.Exec("insert into Docket(sno, FD, ProdCode) values (1,'FD-1','510001')");
			Db.Exec("insert into DeleiveryChalanMaster(AdviceNo, FD, Date, address) values ('A-1','FD-1','2026-12-05','Mall Road'), ('A-2','FD-1','2026-12-16','Mall Road')");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, descrip, Qty) values ('A-1',1,'Calendars',60), ('A-2',1,'Calendars',40)");
			string shown = Register("Delivery Chalan Register", new DateTime(2026, 12, 1), new DateTime(2026, 12, 15));
			Dictionary<string, string> line = Rows(shown, "ChalanRegister").Single();
			Assert.Equal("A-1", line["adviceno"]);
			Assert.Equal("Wall Calendar", line["name"]);
			Assert.Equal(60m, Num(line["qty"]));
		}

		// J20
		[Fact]
		public void DocketChalanRegisterListsTheChalansOfOneDocket()
		{
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('FD-1','2026-12-01','125001'), ('FD-2','2026-12-02','125001')");
			Db.Exec("insert into Docket(sno, FD, ProdCode) values (1,'FD-1','510001'), (2,'FD-2','510001')");
			Db.Exec("insert into DeleiveryChalanMaster(AdviceNo, FD, Date) values ('A-1','FD-1','2026-12-05'), ('A-2','FD-1','2026-12-06'), ('A-3','FD-2','2026-12-06')");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, Qty) values ('A-1',1,60), ('A-2',1,40), ('A-3',2,5)");
			RptDocketChalanRegNew form = Ui.Open<RptDocketChalanRegNew>("Docket Chalan Register");
			ComboBox docket = Ui.Get<ComboBox>(form, "cmbDocket");
			// The docket combo is filled from DocketMaster when the form opens. The order is not
			// asserted, so the items are sorted here before comparing.
			Assert.Equal(new[] { "FD-1", "FD-2" }, docket.Items.Cast<string>().OrderBy(s => s));
			docket.Text = "FD-1";
			Ui.Click(form, "cmdRep");
			string shown = Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer"));
			Assert.Contains("Text2: Delivery Chalan Register of FD-1", shown);
			// A-3 belongs to FD-2's line, so only FD-1's two challans appear, in advice order.
			Assert.Equal(new[] { "A-1", "A-2" }, Rows(shown, "ChalanRegister").Select(r => r["adviceno"]));
		}

		// J26
		[Fact]
		public void IssueSlipShowsAndPrintsTheSlipWithItsItems()
		{
			Db.Exec("insert into IssueSlipMaster(IssueSlipNumber, RqNo, Date) values ('IS-1','RQ-1','2026-12-03'), ('IS-2','RQ-2','2026-12-04')");
			Db.Exec("insert into IssueSlip(IssueSlipNumber, ItemCode, Quantity) values ('IS-1','600001',250), ('IS-2','600001',99)");
			ShowIssueSlip form = Ui.Open<ShowIssueSlip>("Issue Slip");
			ComboBox slips = Ui.Get<ComboBox>(form, "CBISNumbers");
			slips.SelectedItem = "IS-1";
			Ui.Click(form, "cmdShow");
			// The report is read from the form's own viewer rather than from `LastReport`.
			string shown = Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer"));
			Assert.Equal("RQ-1", Rows(shown, "ISMaster").Single()["rqno"]);
			Dictionary<string, string> item = Rows(shown, "ISDetailed").Single();
			Assert.Equal("Art Paper", item["itemname"]);
			Assert.Equal(250m, Num(item["qty"]));
			// The constructor taking true and a slip number writes the report to the console.
			// Console.Out is swapped for a StringWriter to capture it, and the finally block
			// restores it so later tests still write to the real console.
			TextWriter console = Console.Out;
			StringWriter printed = new StringWriter();
			Console.SetOut(printed);
			try { new ShowIssueSlip(true, "IS-2").Dispose(); }
			finally { Console.SetOut(console); }
			Assert.Equal(99m, Num(Rows(printed.ToString(), "ISDetailed").Single()["qty"]));
		}

		// J27
		[Fact]
		public void AdviceNoSearchFindsTheDocketOfAChalan()
		{
			// `SrchAdviceNo` reports its result through the static `Fd` and `Advice`. Those values
			// outlive the form, so the test checks them right after each search.
			Db.Exec("insert into DeleiveryChalanMaster(AdviceNo, FD) values ('A-7','FD-1'), ('A-8','FD-2')");
			// The caller button is placed in a panel so that it has a parent container, as it
			// would on a form.
			Panel panel = new Panel();
			Button caller = new Button();
			panel.Controls.Add(caller);
			SrchAdviceNo search = new SrchAdviceNo("", caller);
			search.Show();
			Ui.Get<TextBox>(search, "TxtSrch").Text = "A-9";
			// An unknown advice number brings the message and leaves `Fd` empty. A known one fills
			// both statics and disposes the search form.
			Assert.Equal(new[] { "Invalid Advice No" }, Ui.Answer(delegate { Ui.Click(search, "SrchBtn"); }));
			Assert.Equal("", SrchAdviceNo.Fd);
			Ui.Get<TextBox>(search, "TxtSrch").Text = "A-7";
			Ui.Click(search, "SrchBtn");
			Assert.Equal("FD-1", SrchAdviceNo.Fd);
			Assert.Equal("A-7", SrchAdviceNo.Advice);
			Assert.True(search.IsDisposed);
		}

		// J29
		[Fact]
		public void PendingChalansShowInTheGridForADocketOrForAll()
		{
			// `PendingChalans` seeds A-1 and A-3 as pending and A-2 as done.
			PendingChalans();
			frmDeliveryChalanStatus form = Ui.Open<frmDeliveryChalanStatus>("Delivery Chalan Pending");
			ComboBox docket = Ui.Get<ComboBox>(form, "DocketNoTxt");
			AxMSFlexGrid grid = Ui.Get<AxMSFlexGrid>(form, "RecFlexGrid");
			// "All" is listed first, ahead of the docket numbers. Changing the combo's Text
			// refills the grid with no button press.
			Assert.Equal(new[] { "All", "FD-1", "FD-2" }, docket.Items.Cast<string>());
			docket.Text = "FD-1";
			// Columns 1, 2, 3 and 6 hold the docket, advice number, party code and status. For
			// FD-1 only A-1 appears, because A-2 is already 'Y', so row 2 is empty.
			Assert.Equal(new[] { "FD-1", "A-1", "125001", "N" }, new[] { 1, 2, 3, 6 }.Select(c => grid.get_TextMatrix(1, c)));
			Assert.Equal("", grid.get_TextMatrix(2, 2));
			docket.Text = "All";
			Assert.Equal(new[] { "A-1", "A-3" }, new[] { grid.get_TextMatrix(1, 2), grid.get_TextMatrix(2, 2) });
		}

		// J30
		[Fact]
		public void DoubleClickingAChalanTogglesItsStatus()
		{
			PendingChalans();
			frmDeliveryChalanStatus form = Ui.Open<frmDeliveryChalanStatus>("Delivery Chalan Pending");
			Ui.Get<ComboBox>(form, "DocketNoTxt").Text = "All";
			AxMSFlexGrid grid = Ui.Get<AxMSFlexGrid>(form, "RecFlexGrid");
			// Under "All", row 2 is A-3. The first double-click marks it 'Y' in both the grid and
			// DeleiveryChalanMaster, and A-1 keeps its 'N'. The second double-click flips it back.
			DoubleClick(grid, 2);
			Assert.Equal("Y", grid.get_TextMatrix(2, 6));
			Assert.Equal("N Y", Db.Scalar("select string_agg(Status, ' ' order by AdviceNo) from DeleiveryChalanMaster where AdviceNo in ('A-1','A-3')"));
			DoubleClick(grid, 2);
			Assert.Equal("N", grid.get_TextMatrix(2, 6));
			Assert.Equal("N", Db.Scalar("select Status from DeleiveryChalanMaster where AdviceNo = 'A-3'"));
		}

		// J31
		[Fact]
		public void NewDocketRegisterFiltersByPrefixAndText()
		{
			// With prefix FD and the Order Description filter "Calendar", only FD-1 qualifies:
			// FD-2's description differs and SD-1 has another prefix. Its balance is 100 ordered −
			// (30 + 20) delivered = 50.
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code, OrderDesc) values ('FD-1','2026-12-01','125001','Wall Calendars'), ('FD-2','2026-12-02','125001','Diaries'), ('SD-1','2026-12-03','125001','Wall Calendars')");
			Db.Exec("insert into Docket(sno, FD, ProdDesc, Qty) values (1,'FD-1','Calendar',100), (2,'FD-2','Diary',50), (3,'SD-1','Calendar',10)");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, Qty) values ('A-1',1,30), ('A-2',1,20)");
			frmDocketRegisterNew form = Ui.Open<frmDocketRegisterNew>("Docket Register (New)");
			Ui.Get<ComboBox>(form, "OptionComboTxt").Text = "FD"; // picks the list item "Fd"
			Ui.Get<ComboBox>(form, "cmbFilter").SelectedItem = "Order Description";
			Ui.Get<TextBox>(form, "txtFilter").Text = "Calendar";
			Ui.Click(form, "CmdShow");
			string shown = Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer"));
			Dictionary<string, string> line = Rows(shown, "DocketRegister").Single();
			Assert.Equal("FD-1", line["fd"]);
			Assert.Equal(50m, Num(line["balance"]));
			// The report header carries the company name, set from the program's own settings
			// rather than from the seeded parties.
			Assert.Contains("txtCompany: Riverside Printing Works", shown);
		}

		// J33, J31 Delivery Pending
		[Fact]
		public void DeliveryPendingRepairsBalancesAndAmountsThenListsOpenDockets()
		{
			// Three discrepancies are expected. FD-1's stored balance 100 is reset to 100 − 30 =
			// 70, and FD-4's 10 becomes 10 − 10 = 0. FD-1's amount 999 becomes 100 × 10 = 1000,
			// while the other amounts already equal Qty × Rate.
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code, Amount) values ('FD-1','2026-12-01','125001',999), ('FD-2','2026-12-02','125001',100), ('FD-3','2026-12-03','125001',10), ('FD-4','2026-12-04','125001',10)");
			Db.Exec("insert into Docket(sno, FD, Qty, Rate, Balance) values (1,'FD-1',100,10,100), (2,'FD-2',50,2,50), (3,'FD-3',10,1,10), (4,'FD-4',10,1,10)");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, Qty) values ('A-1',1,30), ('A-4',4,10)");
			Db.Exec("insert into docketStatus(fd, BillingStatus) values ('FD-3','Closed')");
			frmDocketRegisterNew form = Ui.Open<frmDocketRegisterNew>("Docket Register (New)");
			Ui.Get<RadioButton>(form, "RBPending").Checked = true;
			Assert.Equal(new[] { "Total 3 descripencies found and has been fixed" }, Ui.Answer(delegate { Ui.Click(form, "CmdShow"); }));
			Assert.Equal("70 0", Db.Scalar("select string_agg(Balance::text, ' ' order by sno) from Docket where sno in (1,4)"));
			Assert.Equal("1000", Db.Scalar("select Amount from DocketMaster where FD = 'FD-1'"));
			string shown = Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer"));
			// FD-3 is dropped by its 'Closed' billing status in docketStatus, and FD-4 by its
			// balance of 0, leaving FD-1 and FD-2.
			Assert.Equal(new[] { "FD-1", "FD-2" }, Rows(shown, "DocketRegister").Select(r => r["fd"]));
		}

		// J32
		[Fact]
		public void BillPendingRegisterListsSuppliedButUnbilledLinesOfThePeriod()
		{
			BillPendingDockets();
			frmDocketRegisterNew form = BillPendingForm();
			Ui.Click(form, "CmdShow");
			string shown = Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer"));
			Assert.Contains("RPTDocketRegisterBill", shown);
			List<Dictionary<string, string>> lines = Rows(shown, "DocketRegister");
			Assert.Equal(new[] { "FD-1", "FD-2" }, lines.Select(r => r["fd"]));
			// FD-1 supplied 60 against 20 billed. FD-4's 10 supplied is fully billed, and FD-3
			// falls outside the period.
			Assert.Equal(60m, Num(lines[0]["suppliedqty"]));
			Assert.Equal(20m, Num(lines[0]["billedqty"]));
			// The second filter choice with the lowercase text "bolt" is expected to keep only
			// FD-2, the docket of party 125002.
			Ui.Get<ComboBox>(form, "cmbFilter").SelectedIndex = 1;
			Ui.Get<TextBox>(form, "txtFilter").Text = "bolt";
			Ui.Click(form, "CmdShow");
			Assert.Equal(new[] { "FD-2" }, Rows(Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer")), "DocketRegister").Select(r => r["fd"]));
		}

		// J34
		[Fact]
		public void ExportWritesASheetPerSalesPersonWithTheirBillPendingDockets()
		{
			BillPendingDockets();
			frmDocketRegisterNew form = BillPendingForm();
			// The third argument answers each dialog the export opens. Cancelling the save dialog
			// must bring the "not done" message and write no file.
			Assert.Equal(new[] { "File not selected export not done" }, Ui.Answer(delegate { Ui.Click(form, "cmdExport"); }, DialogResult.OK, f => f.DialogResult = DialogResult.Cancel));
			// A unique file name under the temp folder keeps test runs from colliding over the
			// same workbook.
			string path = Path.Combine(Path.GetTempPath(), "BillPending-" + Guid.NewGuid().ToString("N") + ".xlsx");
			Assert.Equal(new[] { "File has been saved" }, Ui.Answer(delegate { Ui.Click(form, "cmdExport"); }, DialogResult.OK, f => SaveAs(f, path)));
			using (ExcelPackage book = new ExcelPackage(new FileInfo(path)))
			{
				// The export writes a summary sheet first, then one sheet per sales person named
				// after them. Each sheet has the party in A4, the docket in A7 and its pending
				// value in M7.
				Assert.Equal(new[] { "Company Dockets", "Imran", "Sara" }, book.Workbook.Worksheets.Select(w => w.Name));
				ExcelWorksheet imran = book.Workbook.Worksheets["Imran"], sara = book.Workbook.Worksheets["Sara"];
				// Pending values are (supplied − billed) × rate: (60 − 20) × 10 = 400 for FD-1 and
				// 50 × 20 = 1000 for FD-2.
				Assert.Equal(new object[] { "Acme Press", "FD-1", 400.0 }, new[] { imran.Cells["A4"].Value, imran.Cells["A7"].Value, imran.Cells["M7"].Value });
				Assert.Equal(new object[] { "Bolt Traders", "FD-2", 1000.0 }, new[] { sara.Cells["A4"].Value, sara.Cells["A7"].Value, sara.Cells["M7"].Value });
				// M8 holds a sum formula whose range ends at the last docket row, M7.
				Assert.EndsWith(":M7)", imran.Cells["M8"].Formula);
				Assert.EndsWith(":M7)", sara.Cells["M8"].Formula);
				// EPPlus's own calculator does not take the leading "=" that the export writes.
				foreach (ExcelRangeBase cell in imran.Cells.Concat(sara.Cells).Where(c => c.Formula != ""))
					cell.Formula = cell.Formula.TrimStart('=');
				book.Workbook.Calculate();
				// After recalculation, C3 on each person's sheet shows that sheet's total, and M8
				// on the second sheet sums its single 1000.
				Assert.Equal(new object[] { 400.0, 1000.0, 1000.0 }, new[] { imran.Cells["C3"].Value, sara.Cells["C3"].Value, sara.Cells["M8"].Value });
			}
			// The workbook is deleted only after the using block has released it.
			File.Delete(path);
		}

		/// <summary>FD-1 (Imran) and FD-2 (Sara) supplied more than billed in December; FD-3 in November, FD-4 fully billed.</summary>
		static void BillPendingDockets()
		{
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code, SalesPerson) values ('FD-1','2026-12-05','125001','Imran'), ('FD-2','2026-12-06','125002','Sara'), ('FD-3','2026-11-01','125001','Imran'), ('FD-4','2026-12-07','125001','Imran')");
			Db.Exec("insert into Docket(sno, FD, ProdDesc, Qty, Rate) values (1,'FD-1','Calendar',100,10), (2,'FD-2','Diary',50,20), (3,'FD-3','Poster',10,1), (4,'FD-4','Card',10,1)");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, Qty) values ('A-1',1,60), ('A-2',2,50), ('A-3',3,10), ('A-4',4,10)");
			// Billing here is by quantity: 20 of FD-1's line and all 10 of FD-4's line.
			Db.Exec("insert into Sales(sno, vnum, quantity) values (1,'S-1',20), (4,'S-4',10)");
		}

		static frmDocketRegisterNew BillPendingForm()
		{
			frmDocketRegisterNew form = Ui.Open<frmDocketRegisterNew>("Docket Register (New)");
			Ui.Get<RadioButton>(form, "RBBillPending").Checked = true;
			// Checking this radio must reveal the bill-pending group before its date pickers are
			// set.
			Assert.True(Ui.Get<GroupBox>(form, "grpBillPending").Visible);
			Ui.Get<DateTimePicker>(form, "dtpFrom").Value = new DateTime(2026, 12, 1);
			Ui.Get<DateTimePicker>(form, "dtpTo").Value = new DateTime(2026, 12, 31);
			Ui.Get<ComboBox>(form, "OptionComboTxt").Text = "FD";
			return form;
		}

		/// <summary>Types the path into the save dialog's file name box and presses its Save button.</summary>
		static void SaveAs(Form dialog, string path)
		{
			// `Ui.Answer` can call this again on a dialog that already has a result. The early
			// return keeps the save from being repeated.
			if (dialog.DialogResult != DialogResult.None) return;
			FileDialog owner = Ui.Get<FileDialog>(dialog, "owner");
			// The file name box and Save button are private fields of FileDialog, so they are read
			// by name through reflection.
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = path;
			((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick();
		}

		/// <summary>A-1 pending on FD-1, A-2 done on FD-1, A-3 pending on FD-2.</summary>
		static void PendingChalans()
		{
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('FD-1','2026-12-01','125001'), ('FD-2','2026-12-02','125002')");
			Db.Exec("insert into DeleiveryChalanMaster(AdviceNo, FD, Date, address, Status) values ('A-1','FD-1','2026-12-05','Godown 4','N'), ('A-2','FD-1','2026-12-06','Godown 4','Y'), ('A-3','FD-2','2026-12-07','Gate 2','N')");
		}

		/// <summary>A double-click on a row of the grid, as the mouse gives it.</summary>
		static void DoubleClick(AxMSFlexGrid grid, int row)
		{
			// The flex grid hosts a single DataGridView child, and the double-click is raised on
			// that control.
			DataGridView cells = grid.Controls.OfType<DataGridView>().Single();
			cells.CurrentCell = cells.Rows[row].Cells[0];
			// OnDoubleClick is protected on Control, so it is invoked through reflection. The
			// current cell is set first so that the handler reads the intended row.
			typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cells, new object[] { EventArgs.Empty });
		}

		/// <summary>Runs the old docket register with one radio checked and gives back the report it opens.</summary>
		static string DocketReg(string radio, string prefix, DateTime? from = null, DateTime? to = null)
		{
			// Pickers that are not given keep whatever dates the form opened with.
			RPTDocketReg form = Ui.Open<RPTDocketReg>("Docket Register");
			Ui.Get<RadioButton>(form, radio).Checked = true;
			Ui.Get<ComboBox>(form, "OptionComboTxt").Text = prefix;
			if (from != null) Ui.Get<DateTimePicker>(form, "dtpFrom").Value = from.Value;
			if (to != null) Ui.Get<DateTimePicker>(form, "dtpTo").Value = to.Value;
			Ui.Click(form, "CmdShow");
			return Ui.LastReport();
		}

		/// <summary>
		/// The same `RptChalanRegNew` form serves several registers. The menu caption decides which
		/// one it builds.
		/// </summary>
		static string Register(string menu, DateTime from, DateTime to)
		{
			RptChalanRegNew form = Ui.Open<RptChalanRegNew>(menu);
			form.CtrlDTFrom.Value = from;
			form.CtrlDTTo.Value = to;
			Ui.Click(form, "cmdRep");
			return Ui.Shown(Ui.Get<CrystalReportViewer>(form, "CRViewer"));
		}

		/// <summary>The rows of one table of a report as the viewer shows them, cells by column name.</summary>
		static List<Dictionary<string, string>> Rows(string shown, string table)
		{
			// Expected layout: a line "Table Name (N rows)", then a header line, then N data
			// lines, all with cells separated by " | ". Carriage returns are stripped so the split
			// works on either line ending.
			string[] lines = shown.Replace("\r", "").Split('\n');
			int at = Array.FindIndex(lines, l => l.TrimStart().StartsWith("Table " + table + " ("));
			// On failure, the message includes the whole shown text to help diagnose the missing
			// table.
			Assert.True(at >= 0, "no table " + table + " in:\n" + shown);
			// Cells are taken after the table line's own indentation. `Math.Min` keeps a line
			// shorter than that indentation from throwing in Substring.
			int indent = lines[at].Length - lines[at].TrimStart().Length;
			Func<int, string[]> cells = i => lines[i].Substring(Math.Min(indent, lines[i].Length)).Split(new[] { " | " }, StringSplitOptions.None);
			string[] head = cells(at + 1);
			// The count is the first word inside the parentheses: "(1 row)" gives 1 and "(2 rows)"
			// gives 2.
			int count = int.Parse(lines[at].Split('(')[1].Split(' ')[0]);
			List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
			for (int i = at + 2; i < at + 2 + count; i++)
			{
				// Keys ignore case, so tests can write "fd" for a column the report heads "FD".
				Dictionary<string, string> row = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				for (int c = 0; c < head.Length; c++) row[head[c]] = cells(i)[c];
				rows.Add(row);
			}
			return rows;
		}

		static decimal Num(string cell)
		{
			// Cells are parsed with the current culture, the same culture in which the viewer
			// wrote them.
			return decimal.Parse(cell, CultureInfo.CurrentCulture);
		}
	}
}
