/*
 * Runs the accounting screens end to end as xUnit tests. Each test seeds PostgreSQL rows through
 * Db, then opens a form through Ui as its menu entry would, sets the form's controls and presses
 * its buttons. It then checks the message-box texts, the report text or the rows left in the
 * tables. OneDay and Books are shared seed sets. Press, Raise and Column click a button, fire a
 * protected event method and read a grid column. Report rows are matched as text whose cells are
 * joined by " | ".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace NorreLix.Tests
{
	/// <summary>
	/// The accounts screens: account merge, the lookup list, the daily, balance, payable, stock,
	/// trading and profit-and-loss reports, the supplier-bill journal voucher, the rename dialog
	/// and amounts in words.
	/// </summary>
	public class AccountsTests
	{
		public AccountsTests()
		{
			// xUnit builds a new instance for every test, so this reset runs ahead of each one.
			// Later checks rely on starting with no rows, such as a JVouchers count of 0.
			Db.Reset();
		}

		/// <summary>Presses the button, answering OK to any message box; gives back their texts.</summary>
		static List<string> Press(object form, string button)
		{
			// A failure inside the click comes out of this call, which the merge test relies on
			// with ThrowsAny. An empty list means no message box was shown.
			return Ui.Answer(() => Ui.Click(form, button));
		}

		/// <summary>Raises a control's event as Windows would, through its protected On... method.</summary>
		static void Raise(Control control, string onEvent, EventArgs args)
		{
			// The method is looked up by the exact runtime type of args, so the arguments must be
			// the type the On... method declares, such as KeyPressEventArgs for OnKeyPress. Any
			// other type finds no method and the Invoke call fails on null.
			control.GetType().GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null).Invoke(control, new object[] { args });
		}

		static string Column(DataGridView grid, int col)
		{
			// Cells are read by column index, and Convert.ToString turns a null value into an
			// empty string. The values are joined with commas to match the comma lists in the
			// assertions.
			return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[col].Value)));
		}

		/// <summary>One day's business on 13 Dec 2026 (and a sale of the next day).</summary>
		static void OneDay()
		{
			// One party account, one sales account and one paper account that is also a stock
			// item. The docket, challan, issue slip, sale and purchase below all refer to these
			// codes.
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('410001','Sales Account'), ('610001','Art Paper')");
			Db.Exec("insert into Stock(StockACC, name) values ('610001','Art Paper')");
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('D-1','2026-12-13','125001')");
			Db.Exec("insert into Docket(FD, ProdCode, ProdDesc, Qty) values ('D-1','410001','Letterheads',500)");
			Db.Exec("insert into DeleiveryChalanMaster(AdviceNo, FD, Date) values ('A-1','D-1','2026-12-13')");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, descrip, Qty) values ('A-1',1,'Letterheads',500)");
			Db.Exec("insert into IssueSlipMaster(IssueSlipNumber, RqNo, Date) values ('IS-1','R-1','2026-12-13')");
			Db.Exec("insert into IssueSlip(IssueSlipNumber, ItemCode, Quantity) values ('IS-1','610001',5)");
			// S-9 falls on the following day, so the daily and activity reports can show that they
			// keep only the chosen date.
			Db.Exec("insert into Sales(vnum, date, DEBIT, CREDIT, AMOUNT) values ('S-1','2026-12-13','125001','410001',117), ('S-9','2026-12-14','125001','410001',9)");
			Db.Exec("insert into Purchase(INV, Date, DebitAccount, CreditAccount, Amount) values ('P-1','2026-12-13','610001','125001',50)");
		}

		/// <summary>A trading layout row and the postings of December 2026 (and one of November).</summary>
		static void Books()
		{
			// Only the stock-in-hand account has a last-year balance (1000). The layout row names
			// the prefixes 510, 410 and 610 in its expense, revenue and stock columns.
			Db.Exec("insert into AccountMaster(codeNo, Name, LastYearBalance) values ('125001','Acme Press',null), ('410001','Sales Account',null), ('510001','Paper Consumed',null), ('610000','Stock in Hand',1000)");
			Db.Exec("insert into trading1(id, expences, revenue, stocks, show, Description) values (1,'510','410','610','Y','Gross Profit')");
			// S-0 lies in the month before the reporting period, so a 1000 in the period's sales
			// figures would mean the date filter was ignored.
			Db.Exec("insert into Sales(vnum, date, DEBIT, CREDIT, AMOUNT) values ('S-1','2026-12-13','125001','410001',117), ('S-0','2026-11-30','125001','410001',1000)");
			Db.Exec("insert into Purchase(INV, Date, DebitAccount, CreditAccount, Amount) values ('B-1','2026-12-01','510001','125001',50)");
		}

		static rptPnLPara OpenPeriod(string menuText)
		{
			rptPnLPara f = Ui.Open<rptPnLPara>(menuText);
			// The range covers the whole month that Books posts into and leaves out S-0.
			Ui.Get<DateTimePicker>(f, "DtpFrom").Value = new DateTime(2026, 12, 1);
			Ui.Get<DateTimePicker>(f, "DtpTo").Value = new DateTime(2026, 12, 31);
			return f;
		}

		[Fact]
		public void MergeMovesTheSecondAccountsEntriesOfThePeriodToTheFirstAndLogsEachCount()
		{
			Db.Exec("insert into Sales(vnum, date, DEBIT, CREDIT) values ('S-1','2026-12-10','125002','410001'), ('S-2','2026-12-11','410001','125002'), ('S-3','2026-11-30','125002','410001')");
			Db.Exec("insert into Purchase(INV, Date, DebitAccount, CreditAccount) values ('P-1','2026-12-31','510001','125002')");
			Db.Exec("insert into Vouchers(vcount, VNum, dateofrecp, debitAccount, CreditAccount) values (1,'V-1','2026-12-01','125002','100001')");
			Db.Exec("insert into deductions(voucherID, Acc) values (1,'125002')");
			Db.Exec("insert into JVouchers(VNo, Date, AccountCode) values (1,'2026-12-05','125002')");
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code) values ('D-1','2026-12-03','125002'), ('D-2','2027-01-02','125002')");
			Db.Exec("insert into Docket(FD, ProdCode) values ('D-1','125002'), ('D-2','125002')");
			Administrator.frmMergeAccounts merge = Ui.Open<Administrator.frmMergeAccounts>("Merge Accounts");
			Ui.Get<TextBox>(merge, "txtAcc_1").Text = "125001";
			Ui.Get<TextBox>(merge, "txtAcc_2").Text = "125002";
			Ui.Get<DateTimePicker>(merge, "dtpFrom").Value = new DateTime(2026, 12, 1);
			Ui.Get<DateTimePicker>(merge, "dtpTo").Value = new DateTime(2026, 12, 31);
			// The last statement fails: none of the earlier ones stays.
			Db.Exec("alter table DocketMaster add constraint merge_fails check (Party_Code <> '125001') not valid");
			try { Assert.ThrowsAny<Exception>(() => Press(merge, "cmdMerge")); }
			finally { Db.Exec("alter table DocketMaster drop constraint merge_fails"); }
			// Three Sales rows still name the second account: S-1, S-2 and the out-of-period S-3.
			// This shows the earlier updates were undone together with the failed one.
			Assert.Equal("3", Db.Scalar("select count(*) from Sales where '125002' in (DEBIT, CREDIT)"));
			// The log is cleared so the regex reads only the entries of the second, successful
			// merge.
			Ui.Get<TextBox>(merge, "txtLog").Text = "";
			Assert.Empty(Press(merge, "cmdMerge"));
			// A log entry reads like "Update Sales:Debit in 1 Rows". The regex turns it into
			// "Sales:Debit=1" and keeps the order in which the merge logged the tables.
			string log = string.Join(",", Regex.Matches(Ui.Get<TextBox>(merge, "txtLog").Text, @"Update (\S+) +in (\d+) ?Rows").Cast<Match>().Select(m => m.Groups[1] + "=" + m.Groups[2]));
			// P-1, dated the last day of the range, is moved, so the end date counts as inside.
			// The Docket inserts give no date; only D-1's line moves, the line whose DocketMaster
			// date is in the period.
			Assert.Equal("Sales:Debit=1,Sales:Credit=1,Purchase:DebitAccount=0,Purchase:CreditAccount=1,Vouchers:DebitAccount=1,Vouchers:CreditAccount=0,"
				+ "JVouchers:AccountCode=1,closingJvs:AccountCode=0,deductions:Acc=1,Docket:ProdCode=1,DocketMaster:Party_Code=1", log);
			// Only the entries outside the period keep ACC2.
			Assert.Equal("sale S-3,line D-2,docket D-2", Db.Scalar("select string_agg(x, ',') from (select 'sale ' || vnum x from Sales where '125002' in (DEBIT, CREDIT) union all select 'purchase ' || INV from Purchase where '125002' in (DebitAccount, CreditAccount) "
				+ "union all select 'voucher ' || VNum from Vouchers where '125002' in (debitAccount, CreditAccount) union all select 'deduction' from deductions where Acc = '125002' union all select 'jv' from JVouchers where AccountCode = '125002' "
				+ "union all select 'line ' || FD from Docket where ProdCode = '125002' union all select 'docket ' || FD from DocketMaster where Party_Code = '125002') t"));
		}

		[Fact]
		public void NameListPutsTheCodeOfTheTypedNameIntoPayable()
		{
			// Three accounts exist, but the lookup is expected to list only two of them.
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('125002','Bharat Paper'), ('410001','Sales Account')");
			Payable pay = Ui.Open<Payable>("Payable");
			NameList shown = null;
			int listed = 0;
			// The callback sees every form shown during the click. The guard handles only the
			// first NameList and ignores message boxes and any other form.
			Ui.Answer(() => Ui.Click(pay, "cmdLookup"), DialogResult.OK, f =>
			{
				if (shown != null || !(f is NameList)) return;
				shown = (NameList)f;
				DataGridView grid = Ui.Get<DataGridView>(f, "DGrid");
				listed = grid.Rows.Count;
				// The typed letter is expected to move the grid to the name starting with b.
				Raise(grid, "OnKeyPress", new KeyPressEventArgs('b'));
				// Bharat Paper is the last row: Enter leaves the grid where it is.
				Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				// The carriage-return key press hands the chosen row back. completeID becomes the
				// name, " |" and the code, and the caller's code box receives the code.
				Raise(grid, "OnKeyPress", new KeyPressEventArgs('\r'));
			});
			Assert.Equal(2, listed);
			Assert.Equal("Bharat Paper |125002", shown.completeID);
			Assert.Equal("125002", Ui.Get<TextBox>(pay, "txtCode").Text);
		}

		[Fact]
		public void NameListRightClickMenuSortsTheListByTheCurrentColumn()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Metro Inks'), ('125002','Acme Press'), ('125003','Zenith Board')");
			// Built directly from its query with a spare Button. The query returns the rows in
			// code order, so each sort must reorder them.
			NameList list = new NameList("select name,codeno as Code from accountMaster where codeno like '1%' order by codeno", new Button());
			list.Show();
			DataGridView grid = Ui.Get<DataGridView>(list, "DGrid");
			grid.CurrentCell = grid[0, 0];
			// The sort acts on the column of the current cell; here that is column 0, the names,
			// sorted descending.
			Ui.Get<MenuItem>(list, "mnuSortDescending").PerformClick();
			Assert.Equal("Zenith Board,Metro Inks,Acme Press", Column(grid, 0));
			// Moving the current cell to column 1 makes the next sort act on the codes.
			grid.CurrentCell = grid[1, 0];
			Ui.Get<MenuItem>(list, "mnuSortAscending").PerformClick();
			Assert.Equal("125001,125002,125003", Column(grid, 1));
			list.Close();
		}

		[Fact]
		public void ProfitAndLossListsGroupsWhenSummarizedAndAccountsWhenDetailed()
		{
			// In the assertions the codes ending in 0000 act as groups for the accounts ending in
			// 0001.
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125000','Debtors'), ('125001','Acme Press'), ('410000','Sales'), ('410001','Sales Account'), ('520000','Wages')");
			Db.Exec("insert into Sales(vnum, date, DEBIT, CREDIT, AMOUNT) values ('S-1','2026-12-13','125001','410001',117)");
			Db.Exec("insert into JVouchers(VNo, Date, AccountCode, DebitAmount, CreditAmount) values (1,'2026-12-13','520000',40,0)");
			PandL summarized = Ui.Open<PandL>("Profit and Loss (Summarized / Detailed)");
			Ui.Get<TextBox>(summarized, "txtTitle").Text = "Profit and Loss Account for December 2026";
			// The summarized view shows group rows only: the 117 sale appears under 125000 and
			// 410000 and not under the party account.
			Assert.Empty(Press(summarized, "cmdShow"));
			string shown = Ui.LastReport();
			Assert.Contains("Text1: Profit and Loss Account for December 2026", shown);
			Assert.Contains("125000 | Debtors | 117 | 0", shown);
			Assert.Contains("410000 | Sales | 0 | 117", shown);
			Assert.DoesNotContain("Acme Press", shown);
			PandL detailed = Ui.Open<PandL>("Profit and Loss (Summarized / Detailed)");
			// The detailed view adds each account's row beside its group's row.
			Assert.Empty(Press(detailed, "cmdDetailed"));
			shown = Ui.LastReport();
			Assert.Contains("125000 | Debtors | 117 | 0", shown);
			Assert.Contains("125001 | Acme Press | 117 | 0", shown);
			// Group 520's row and its one account's row share the code and the amounts: both stay.
			Assert.Equal(2, Regex.Matches(shown, @"520000 \| Wages \| 40 \| 0").Count);
			Assert.Contains("410001 | Sales Account | 0 | 117", shown);
		}

		[Fact]
		public void DailyReportShowsTheChallansDocketsSalesPurchasesAndIssuesOfTheDay()
		{
			OneDay();
			ParaDaily daily = Ui.Open<ParaDaily>("Daily Report");
			// Only this date's rows should appear; the report header prints the date as
			// day/month/year.
			Ui.Get<DateTimePicker>(daily, "ctrlDate").Value = new DateTime(2026, 12, 13);
			Assert.Empty(Press(daily, "cmdShow"));
			string shown = Ui.LastReport();
			Assert.Contains("txtDateSec1: 13/12/2026", shown);
			foreach (string part in new[] { "Subreport DelChalan", "A-1 | D-1", "Subreport Dockets", "| D-1 |", "Letterheads", "Subreport Sales", "S-1", "Subreport Purchases", "P-1", "Subreport IssueRegister", "IS-1 | R-1" })
				Assert.Contains(part, shown);
			Assert.DoesNotContain("S-9", shown);
		}

		[Fact]
		public void ActivityReportLedgerAndPartyBalanceAllShowTheDaysSaleAndPurchase()
		{
			OneDay();
			ParaDailyNew daily = Ui.Open<ParaDailyNew>("Activity Report");
			Ui.Get<DateTimePicker>(daily, "ctrlDate").Value = new DateTime(2026, 12, 13);
			Assert.Empty(Press(daily, "cmdShow"));
			// This screen shows its report in its own viewer control, so the text is read from
			// that viewer instead of Ui.LastReport.
			string shown = Ui.Shown(Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(daily, "CRViewer"));
			Assert.Contains("txtDateSec1: 13/12/2026", shown);
			Assert.Contains("S-1", shown);
			Assert.Contains("P-1", shown);
			Assert.DoesNotContain("S-9", shown);
			// OneDay seeds no Ledger rows. After the report, Ledger holds one debit and one credit
			// line for each of the day's sale and purchase, and S-9 is left out.
			Assert.Equal("P-1 125001 0 50,P-1 610001 50 0,S-1 125001 117 0,S-1 410001 0 117",
				Db.Scalar("select string_agg(VR || ' ' || ACC || ' ' || AmountDebit || ' ' || AmountCredit, ',' order by VR, ACC) from Ledger where DATE = '2026-12-13'"));
			PartyBalance balance = Ui.Open<PartyBalance>("Party Balance");
			// The combo text takes the "name:code" form that its items use.
			Ui.Get<ComboBox>(balance, "cmbName").Text = "Acme Press:125001";
			Assert.Empty(Press(balance, "cmdRep"));
			// All time: 117 + 9 (S-9) sold, less 50 bought.
			Assert.Equal("76", Ui.Get<Label>(balance, "lblBalance").Text);
		}

		[Fact]
		public void PartyBalanceListsPartiesOnlyAndShowsACreditBalanceInBrackets()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('230001','Paper House'), ('510001','Paper Consumed'), ('100001','Cash')");
			Db.Exec("insert into Purchase(INV, Date, DebitAccount, CreditAccount, Amount) values ('B-1','2026-12-01','510001','230001',7000)");
			Db.Exec("insert into Vouchers(VNum, dateofrecp, debitAccount, CreditAccount, Amount) values ('V-1','2026-12-05','230001','100001',5000)");
			PartyBalance balance = Ui.Open<PartyBalance>("Party Balance");
			ComboBox name = Ui.Get<ComboBox>(balance, "cmbName");
			// Only the supplier is offered; neither the expense account nor the cash account
			// appears.
			Assert.Equal(new[] { "Paper House:230001" }, name.Items.Cast<string>());
			// A text without its ":code" part gets one message and leaves the balance blank.
			name.Text = "Paper Hous";
			Assert.Single(Press(balance, "cmdRep"));
			Assert.Equal("", Ui.Get<Label>(balance, "lblBalance").Text);
			name.Text = "Paper House:230001";
			Assert.Empty(Press(balance, "cmdRep"));
			// 7000 billed less 5000 paid leaves the supplier 2000 in credit, which the label shows
			// in brackets.
			Assert.Equal("(2000)", Ui.Get<Label>(balance, "lblBalance").Text);
		}

		[Fact]
		public void PayableUsesThePaymentsUpOnTheOldestBillsFirst()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('510001','Paper Consumed'), ('100001','Cash')");
			// The 1500 payment clears B-1 (1000) and takes 500 off B-2. That leaves 300 owing on
			// B-2 and all 400.75 on B-3; the last cell of each row is the amount still owing.
			Db.Exec("insert into Purchase(INV, Date, DebitAccount, CreditAccount, Amount) values ('B-1','2026-12-01','510001','125001',1000), ('B-2','2026-12-05','510001','125001',800), ('B-3','2026-12-09','510001','125001',400.75)");
			Db.Exec("insert into Vouchers(VNum, dateofrecp, debitAccount, CreditAccount, Amount) values ('V-1','2026-12-10','125001','100001',1500)");
			Payable pay = Ui.Open<Payable>("Payable");
			Ui.Get<TextBox>(pay, "txtCode").Text = "125001";
			Assert.Empty(Press(pay, "cmdAccept"));
			string shown = Ui.LastReport();
			Assert.Contains("txtParty: 125001     Acme Press", shown);
			Assert.Contains("| B-1 | 125001 | 1000 | 0", shown);
			Assert.Contains("| B-2 | 125001 | 800 | 300", shown);
			Assert.Contains("| B-3 | 125001 | 400.75 | 400.75", shown);
			Ui.Get<TextBox>(pay, "txtCode").Text = "199999";
			// An unknown code brings up one message that starts with "Code Not Found" and a
			// newline.
			Assert.StartsWith("Code Not Found \n", Press(pay, "cmdAccept").Single());
		}

		[Fact]
		public void BillJournalVoucherSavesTheSupplierCreditAndTheDebitLineUnderTheDaysNextNumber()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name, type) values ('230001','Paper House','S'), ('510001','Paper Consumed','E')");
			// Numbers run per day. This day already has voucher 7, so the next is 0008, and
			// voucher 9 on the day before plays no part.
			Db.Exec("insert into JVouchers(VNo, Date, AccountCode, DebitAmount, CreditAmount) values (7,'2026-12-13','510001',1,0), (9,'2026-12-12','510001',1,0)");
			// Opened for a 500 bill from supplier 230001. The form supplies the supplier's 500
			// credit line itself, as the saved rows show.
			frmBillJv jv = new frmBillJv(new DateTime(2026, 12, 13), "230001", 500);
			jv.Show();
			Assert.Equal("0008", Ui.Get<TextBox>(jv, "txtVR").Text);
			DataTable lines = (DataTable)Ui.Get<DataGridView>(jv, "dgDetails").DataSource;
			DataRow debit = lines.NewRow();
			debit["AccountCode"] = "510001";
			debit["DebitAmount"] = 500;
			lines.Rows.Add(debit);
			// A narration longer than the column: either button says that the save failed.
			debit["Details"] = new string('x', 300);
			// Add Another and Save each show one message for the failure. The form stays open with
			// its lines, so the same row can be corrected.
			Assert.Single(Press(jv, "cmdAddAnother"));
			Assert.Single(Press(jv, "cmdSave"));
			Assert.False(jv.IsDisposed);
			debit["Details"] = "Paper";
			// With a narration that fits, the save commits both lines and closes the form.
			Assert.Equal(new[] { "Transaction committed successfully" }, Press(jv, "cmdSave"));
			Assert.True(jv.IsDisposed);
			Assert.Equal("230001 0 500,510001 500 0",
				Db.Scalar("select string_agg(AccountCode || ' ' || DebitAmount || ' ' || CreditAmount, ',' order by AccountCode) from JVouchers where VNo = 8 and Date = '2026-12-13'"));
		}

		[Fact]
		public void BillJournalVoucherSavesNothingUnbalancedOrInAClosedPeriod()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name, type) values ('230001','Paper House','S'), ('510001','Paper Consumed','E')");
			// A closingJvs row on the voucher's date marks that date as closed for this form.
			Db.Exec("insert into closingJvs(VNo, Date, AccountCode, DebitAmount, CreditAmount) values (1,'2026-12-13','230001',0,0)");
			frmBillJv jv = new frmBillJv(new DateTime(2026, 12, 13), "230001", 500);
			jv.Show();
			DataTable lines = (DataTable)Ui.Get<DataGridView>(jv, "dgDetails").DataSource;
			DataRow debit = lines.NewRow();
			debit["AccountCode"] = "510001";
			debit["DebitAmount"] = 400;
			lines.Rows.Add(debit);
			// Debits of 400 against the 500 credit: Save shows no message, keeps the form open and
			// writes nothing.
			Assert.Empty(Press(jv, "cmdSave"));
			Assert.False(jv.IsDisposed);
			debit["DebitAmount"] = 500;
			// Once the lines balance, the save is refused for the closed date and JVouchers stays
			// empty.
			Assert.Equal(new[] { "Database is locked" }, Press(jv, "cmdSave"));
			Assert.Equal("0", Db.Scalar("select count(*) from JVouchers"));
		}

		[Fact]
		public void RenameDialogHandsTheTypedNameToItsCaller()
		{
			frmRename dialog = new frmRename();
			Ui.Answer(() => dialog.ShowDialog(), DialogResult.OK, f =>
			{
				Ui.Get<TextBox>(f, "txtRename").Text = "Acme Printers";
				Ui.Click(f, "btnRename");
			});
			// NewName is static, so the caller reads it after the dialog has closed, without
			// keeping a reference to the dialog.
			Assert.Equal("Acme Printers", frmRename.NewName);
			Assert.False(dialog.Visible);
		}

		[Fact]
		public void StockLedgerShowsAnItemsReceiptsAndIssuesWithTheDocketParty()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('230001','Paper House')");
			// A null size or weight appears as "-" in the picker's item text.
			Db.Exec("insert into Stock(StockACC, name, size, weight, OpeningStock) values ('610001','Art Paper','23x36','90g',100), ('610002','Board',null,null,0)");
			Db.Exec("insert into Purchase(INV, Date, Qty, DebitAccount, CreditAccount) values ('B-1','2026-12-01',50,'610001','230001'), ('B-2','2026-12-01',9,'610002','230001')");
			Db.Exec("insert into DocketMaster(FD, Date, OrderDesc, Party_Code) values ('D-1','2026-12-02','Letterheads','125001')");
			Db.Exec("insert into RequisitionSlipMaster(RqNo, DocketNo, Date) values ('R-1','D-1','2026-12-03')");
			Db.Exec("insert into IssueSlipMaster(IssueSlipNumber, RqNo, Date) values ('IS-1','R-1','2026-12-04')");
			Db.Exec("insert into IssueSlip(IssueSlipNumber, ItemCode, Quantity) values ('IS-1','610001',20)");
			paraStock stock = Ui.Open<paraStock>("Stock Ledger");
			ComboBox name = Ui.Get<ComboBox>(stock, "cmbName");
			Assert.Equal(new[] { "Art Paper 23x36 90g:610001", "Board - -:610002" }, name.Items.Cast<string>());
			name.Text = "Art";
			// A partial name gets this message instead of a report.
			Assert.Equal(new[] { "invalid Stock Name" }, Press(stock, "cmdRep"));
			name.Text = "Art Paper 23x36 90g:610001";
			Assert.Empty(Press(stock, "cmdRep"));
			string shown = Ui.LastReport();
			Assert.Contains("| B-1 |", shown);
			// The assertions follow the chain from issue slip IS-1 to requisition R-1, then to
			// docket D-1, then to the docket's party name.
			Assert.Contains("| IS-1 | R-1 | 20 |", shown);
			Assert.Contains("| D-1 | Letterheads | Acme Press", shown);
			// B-2 is a receipt of the other item.
			Assert.DoesNotContain("B-2", shown);
		}

		[Fact]
		public void TradingAccountSumsThePeriodsLedgerUnderTheTitleWithOpeningStock()
		{
			Books();
			rptPnLPara trading = OpenPeriod("Trading Account");
			Ui.Get<TextBox>(trading, "txtTitle").Text = "TRADING ACCOUNT FOR DECEMBER 2026";
			Assert.Empty(Press(trading, "btnViewRpt"));
			string shown = Ui.LastReport();
			Assert.Contains("Text1: TRADING ACCOUNT FOR DECEMBER 2026", shown);
			// Each row starts with the layout id 1. The stock account's last-year balance of 1000
			// shows as a debit on a row coded 400610.
			Assert.Contains("1 | 410001 | Sales Account | 0 | 117", shown);
			Assert.Contains("1 | 510001 | Paper Consumed | 50 | 0", shown);
			Assert.Contains("1 | 400610 | Stock in Hand | 1000 | 0", shown);
		}

		[Fact]
		public void ProfitAndLossAccountShowsGrossProfitExpensesAndTheFiscalYearEnd()
		{
			Books();
			rptPnLPara pnl = OpenPeriod("Profit and Loss Account");
			Assert.Empty(Press(pnl, "btnViewRpt"));
			string shown = Ui.LastReport();
			Assert.Contains("txtYear: FOR THE YEAR ENDED 30-Jun-2027", shown);
			// The gross-profit row puts the 1000 opening stock plus 50 of paper bought on the
			// debit side and 117 of sales on the credit side. The earlier month's 1000 sale stays
			// out.
			Assert.Contains("1 | Gross Profit | 1050 | 117", shown);
			Assert.Contains("510001 | Paper Consumed | 50 | 0", shown);
			Assert.DoesNotContain("410001", shown);
			// CurrentFiscalYear is static state shared across tests, so it is restored in finally.
			string year = FrontClass.CurrentFiscalYear;
			try
			{
				FrontClass.CurrentFiscalYear = "2026-2027";
				Assert.Equal(new[] { "Index was outside the bounds of the array." }, Press(pnl, "btnViewRpt"));
			}
			finally { FrontClass.CurrentFiscalYear = year; }
		}

		[Fact]
		public void AmountsInWordsUseLakhAndCroreOrMillion()
		{
			// The converter is internal, so it is found by name in the application's assembly, and
			// its static non-public int methods are called by reflection.
			Type words = typeof(MainForm).Assembly.GetType("NorreLix.NumberToWordsConvertor");
			Func<string, int, object> say = (method, n) => words.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(int) }, null).Invoke(null, new object[] { n });
			// 12345678 splits the Indian way as 1,23,45,678: one crore, twenty-three lakh,
			// forty-five thousand, six hundred and seventy-eight. The western form groups it as
			// 12,345,678.
			Assert.Equal("One Crore Twenty Three Lakh Forty Five Thousand Six Hundred and Seventy Eight", say("ToWords", 12345678));
			Assert.Equal("Twelve Million Three Hundred and Forty Five Thousand Six Hundred and Seventy Eight", say("ToWesternWords", 12345678));
		}
	}
}
