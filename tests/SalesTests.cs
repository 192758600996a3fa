/*
 * Drives the sales-side screens against a freshly reset database and checks the report text,
 * messages and rows they leave behind. The register tests open `RptChalanRegNew` under different
 * menu captions through `Register`. The bill tests use `Invoices` as a shared fixture and work the
 * `ShowCrysRpt` screen through `Bill` and `Shown` to show, print-preview, delete and edit
 * invoices, answering dialogs through `Ui.Answer`. The last test uses reflection to check that
 * every `ICachedReport` wrapper in the main assembly creates fresh report objects of its matching
 * class.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace NorreLix.Tests
{
	public class SalesTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test starts from an empty database.
		/// </summary>
		public SalesTests()
		{
			Db.Reset();
		}

		/// <summary>Opens a register from the menu, picks the dates and presses View Report.</summary>
		static string Register(string menu, DateTime from, DateTime to)
		{
			RptChalanRegNew reg = Ui.Open<RptChalanRegNew>(menu);
			reg.CtrlDTFrom.Value = from;
			reg.CtrlDTTo.Value = to;
			Ui.Click(reg, "cmdRep");
			return Ui.Shown(Ui.Get<CrystalReportViewer>(reg, "CRViewer"));
		}

		/// <summary>Two lines of invoice S-1 (docket FD-1, challans DC-1 and DC-2) and one of S-2.</summary>
		static void Invoices()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('125001','Acme Press'), ('410001','Sales Account')");
			Db.Exec("insert into CompanyDetails(ID, code, Address_1, Address_2, city, StxRegNo) values (1,'125001','12 Mill Road','Block B','Lahore','STX-77')");
			Db.Exec("insert into DocketMaster(FD, Date, Party_Code, RefNum, ODate) values ('FD-1','2026-12-01','125001','PO-9','2026-11-30')");
			Db.Exec("insert into Docket(sno, FD, ProdCode, ProdDesc, Qty, unit) values (1,'FD-1','410001','Letterheads',500,'Pcs'), (2,'FD-1','410001','Envelopes',300,'Pcs')");
			Db.Exec("insert into DeleiveryChalanMaster(AdviceNo, FD, Date) values ('DC-1','FD-1','2026-12-05'), ('DC-2','FD-1','2026-12-06')");
			Db.Exec("insert into DeleiveryChalan(AdviceNo, sno, descrip, Qty, AccountEntry) values ('DC-1',1,'Letterheads A4',500,'Y'), ('DC-2',2,'Envelopes 9x4',300,'Y')");
			Db.Exec("insert into Sales(sno, vnum, date, DEBIT, CREDIT, quantity, rate, price, AMOUNT, RateStx, addSTXRate, STX, discount, royality, comm, adv, AdviceNo, CompanyId, fd) values " +
				"(2,'S-1','2026-12-10','125001','410001',300,2,600,702,17,0,102,0,0,0,'Y','DC-2',1,'FD-1'), (1,'S-1','2026-12-10','125001','410001',500,1,500,585,17,0,85,0,0,0,'Y','DC-1',1,'FD-1'), " +
				"(1,'S-2','2026-12-12','125001','410001',10,1,10,12,17,0,2,0,0,0,null,null,1,'FD-1')");
			Db.Exec("insert into Advance(DocketNo, VNum, Date, Amount) values ('FD-1','ADV-5','2026-11-30',400)");
		}

		static ShowCrysRpt Bill(string vno)
		{
			ShowCrysRpt bill = Ui.Open<ShowCrysRpt>("Bill / Sale Invoice");
			bill.CBBillNumbers.Text = vno;
			return bill;
		}

		static string Shown(ShowCrysRpt bill)
		{
			return Ui.Shown(Ui.Get<CrystalReportViewer>(bill, "CRViewer"));
		}

		[Fact]
		public void StatementOfSalesShowsEachVouchersPriceNetOfDeductions()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name, Misc) values ('125001','Acme Press','Karachi'), ('410001','Sales Account','Local')");
			Db.Exec("insert into accounttype(codeNo, PurType) values ('410001','Sales')");
			// S-1 nets (600 − 50 − 20) + (400 − 30) = 900 after discount, royalty and commission,
			// collapsing into one row. S-2 is dated after the period and is left out.
			Db.Exec("insert into Sales(vnum, date, DEBIT, CREDIT, price, discount, royality, comm, RateStx, addSTXRate) values " +
				"('S-1','2026-12-10','125001','410001',600,50,20,0,17,0), ('S-1','2026-12-10','125001','410001',400,0,0,30,17,0), ('S-2','2026-12-20','125001','410001',70,0,0,0,17,0)");
			DateTime from = new DateTime(2026, 12, 1), to = new DateTime(2026, 12, 15);
			string shown = Register("Statement of Sales", from, to);
			Assert.StartsWith("Stat_of_Sale", shown);
			Assert.Contains("from: " + from.ToShortDateString(), shown);
			Assert.Contains("Table SOS (1 row)", shown);
			Assert.Contains("S-1 | 410001 | 900 | 17 | 0 | Local | Karachi", shown);
			Assert.DoesNotContain("S-2", shown);
		}

		[Fact]
		public void InputTaxRegisterSumsEachBillAndMarksPaperPurchases()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('510001','Paper Stock'), ('510002','Ink Stock'), ('220001','Paper Mills')");
			Db.Exec("insert into accounttype(codeNo, PurType) values ('510001','Local'), ('510002','Import')");
			// P-1's two lines are summed into one bill of 100 + 50 = 150. The Y flag is expected
			// on the account 510001 row and is blank for 510002. P-3 lies outside the period.
			Db.Exec("insert into Purchase(Date, INV, Price, RateStx, AddStxRate, DebitAccount, CreditAccount) values " +
				"('2026-12-03','P-1',100,17,0,'510001','220001'), ('2026-12-03','P-1',50,17,0,'510001','220001'), " +
				"('2026-12-04','P-2',80,17,0,'510002','220001'), ('2026-12-28','P-3',60,17,0,'510001','220001')");
			string shown = Register("Input Tax (Purchase) Register", new DateTime(2026, 12, 1), new DateTime(2026, 12, 15));
			Assert.StartsWith("Input_Tax", shown);
			Assert.Contains("Table InputTaxPurchase (2 rows)", shown);
			Assert.Contains("| 150 | 17 | 0 | 510001 | Y | Local", shown);
			Assert.Contains("| 80 | 17 | 0 | 510002 |  | Import", shown);
			Assert.DoesNotContain("P-3", shown);
		}

		[Fact]
		public void PurchaseRegisterListsPurchasesWithTheSuppliersRegistration()
		{
			Db.Exec("insert into AccountMaster(codeNo, Name) values ('510001','Paper Stock'), ('220001','Paper Mills'), ('220002','Ink House')");
			Db.Exec("insert into CompanyDetails(code, StxRegNo) values ('220001','STX-1234')");
			// The registration number comes from the supplier's CompanyDetails row. A supplier
			// with no such row, here 220002, leaves the last column empty.
			Db.Exec("insert into Purchase(Date, INV, VNum, Price, Amount, DebitAccount, CreditAccount) values " +
				"('2026-12-03','P-1','PV-1',100,117,'510001','220001'), ('2026-12-04','P-2','PV-2',80,94,'510001','220002'), ('2026-12-28','P-3','PV-3',60,70,'510001','220001')");
			string shown = Register("Purchase Register", new DateTime(2026, 12, 1), new DateTime(2026, 12, 15));
			Assert.StartsWith("Purchase_registerN", shown);
			Assert.Contains("Table Purchase (2 rows)", shown);
			Assert.Contains("| Paper Mills | Paper Stock | 510001 | 220001 | 220001 | 510001 | STX-1234", shown);
			Assert.Contains("| Ink House | Paper Stock | 510001 | 220002 | 220002 | 510001 | ", shown);
			Assert.DoesNotContain("P-3", shown);
		}

		[Fact]
		public void SalesRegisterSummaryTotalsEachVoucher()
		{
			Invoices();
			DateTime from = new DateTime(2026, 12, 1), to = new DateTime(2026, 12, 11);
			// The period ends before S-2's date, so only S-1 is totalled: price 600 + 500 = 1100,
			// tax 102 + 85 = 187 and amount 702 + 585 = 1287.
			string shown = Register("Sales Register (Summary)", from, to);
			Assert.StartsWith("CRSalesRegisterNew", shown);
			Assert.Contains("heading: Sales Register From " + from.ToShortDateString() + " to " + to.ToShortDateString(), shown);
			Assert.Contains("Table SalesRegister (1 row)", shown);
			Assert.Contains("| S-1 | 125001 | Acme Press | 410001 | Sales Account | 1100 |", shown);
			Assert.Contains("| 187 |", shown);
			Assert.Contains("| 1287 |", shown);
		}

		[Fact]
		public void ShowInvoiceGivesTheNewOrTheOldFormatWithTheAdvances()
		{
			Invoices();
			ShowCrysRpt bill = Bill("S-1");
			var asked = Ui.Answer(() => Ui.Click(bill, "cmdShow"), DialogResult.Yes);
			Assert.Equal(new[] { "Do you want to show the new format?" }, asked);
			string shown = Shown(bill);
			Assert.StartsWith("RPTSalesInvoiceNew" + Environment.NewLine, shown);
			Assert.Contains("title: SALES TAX INVOICE / BILL", shown);
			Assert.Contains("Table SalesInvoice (2 rows)", shown);
			Assert.Contains("12 Mill Road", shown);
			Assert.Contains("  FD-1 | 30-Nov-2026 | 400 | ADV-5", shown);
			Ui.Answer(() => Ui.Click(bill, "cmdShow"), DialogResult.No);
			shown = Shown(bill);
			Assert.StartsWith("RPTSalesInvoice" + Environment.NewLine, shown);
			Assert.Contains("  FD-1 | 30-Nov-2026 | 400 | ADV-5", shown);
		}

		[Fact]
		public void DetailedSheetListsTheInvoiceLinesByChallan()
		{
			Invoices();
			ShowCrysRpt bill = Bill("S-1");
			Ui.Get<CheckBox>(bill, "chkDetailed").Checked = true;
			Ui.Answer(() => Ui.Click(bill, "cmdShow"), DialogResult.Yes);
			string shown = Shown(bill);
			Assert.StartsWith("RptDetailedBill", shown);
			Assert.Contains("title: Vouchers Detail Sheet", shown);
			Assert.Contains("Table DSalesInvoice (2 rows)", shown);
			Assert.True(shown.IndexOf("| DC-1") < shown.IndexOf("| DC-2"));
		}

		[Fact]
		public void ShowInvoiceCallerApiShowsTheInvoiceUnderTheGivenHeading()
		{
			Invoices();
			// A second CompanyDetails row for the same party must not duplicate the invoice lines,
			// so the report still has two rows.
			Db.Exec("insert into CompanyDetails(ID, code, Address_1) values (2,'125001','Warehouse')");
			// The combo is left empty to show that `ShowInvoice` works from its arguments alone.
			ShowCrysRpt bill = Bill("");
			bill.ShowInvoice("S-1", "DELIVERY BILL");
			string shown = Shown(bill);
			Assert.StartsWith("RPTSalesInvoice" + Environment.NewLine, shown);
			Assert.Contains("title: DELIVERY BILL", shown);
			Assert.Contains("Table SalesInvoice (2 rows)", shown);
			Assert.Contains("Letterheads", shown);
		}

		static Action<Form> Password(string password)
		{
			// Returns a dialog answer that types the given password into the password form and
			// presses OK.
			return f =>
			{
				Ui.Get<TextBox>(f, "txtPassword").Text = password;
				Ui.Click(f, "cmdOK");
			};
		}

		[Fact]
		public void DeleteInvoiceNeedsTheAdminPasswordAndFreesItsChallans()
		{
			Invoices();
			// SaleInvoice rows are added for both vouchers, so the test can show that only S-1's
			// rows go.
			Db.Exec("insert into SaleInvoice(vnum, itemno) values ('S-1',1), ('S-2',1)");
			ShowCrysRpt bill = Bill("S-1");
			bill.CBBillNumbers.SelectedItem = "S-1";
			// A wrong password refuses the delete and leaves both S-1 Sales rows in place.
			var shown = Ui.Answer(() => Ui.Click(bill, "cmdDelete"), DialogResult.Yes, Password("wrong"));
			Assert.Equal(new[] { "You do not have enough rights" }, shown);
			Assert.Equal("2", Db.Scalar("select count(*) from Sales where vnum='S-1'"));
			// The right password leads to a confirmation, answered Yes. That removes S-1 from
			// Sales, SaleInvoice and the combo, and sets AccountEntry back to 'N' on both of its
			// challans, while S-2 stays.
			shown = Ui.Answer(() => Ui.Click(bill, "cmdDelete"), DialogResult.Yes, Password("admin"));
			Assert.Equal(new[] { "Are you sure ?" }, shown);
			Assert.Equal("0", Db.Scalar("select count(*) from Sales where vnum='S-1'"));
			Assert.Equal("0", Db.Scalar("select count(*) from SaleInvoice where vnum='S-1'"));
			Assert.Equal("N,N", Db.Scalar("select string_agg(AccountEntry, ',') from DeleiveryChalan"));
			Assert.Equal("1", Db.Scalar("select count(*) from Sales where vnum='S-2'"));
			Assert.Equal("1", Db.Scalar("select count(*) from SaleInvoice where vnum='S-2'"));
			Assert.DoesNotContain("S-1", bill.CBBillNumbers.Items.Cast<string>());
		}

		[Fact]
		public void EditInvoiceShowsItsLinesAndSavesAChange()
		{
			Invoices();
			// The spaces around the number are expected to be ignored, since the edit opens with
			// no message.
			ShowCrysRpt bill = Bill(" S-1 ");
			Assert.Empty(Ui.Answer(() => Ui.Click(bill, "cmdEdit")));
			InvoiceEdit edit = Ui.Main.MdiChildren.OfType<InvoiceEdit>().Last();
			DataGridView grid = Ui.Get<DataGridView>(edit, "dgInvoice");
			Assert.Equal(2, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
			// In the edit grid, the "credit" column holds the challan description, which is used
			// here to pick the line of item 1.
			DataGridViewRow line = grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["credit"].Value) == "Letterheads A4");
			Assert.Equal("Acme Press", line.Cells["name"].Value);
			line.Cells["rate"].Value = 3m;
			Assert.Empty(Ui.Answer(() => Ui.Click(edit, "cmdSave")));
			// After saving, SaleInvoice holds both lines, and only the edited line carries the new
			// rate.
			Assert.Equal("3", Db.Scalar("select rate from SaleInvoice where vnum='S-1' and itemno=1"));
			Assert.Equal("2", Db.Scalar("select rate from SaleInvoice where vnum='S-1' and itemno=2"));
		}

		[Fact]
		public void HarmlessMistakesOnTheBillScreenChangeNothing()
		{
			Invoices();
			ShowCrysRpt bill = Bill("S-9");
			Assert.Equal(new[] { "Invalid invoice Number" }, Ui.Answer(() => Ui.Click(bill, "cmdEdit")));
			Assert.Empty(Ui.Main.MdiChildren.OfType<InvoiceEdit>());
			// For an unknown voucher, showing still asks about the format and then reports the
			// row-lookup error, leaving an empty SalesInvoice table.
			Assert.Equal(new[] { "Do you want to show the new format?", "There is no row at position 0." }, Ui.Answer(() => Ui.Click(bill, "cmdShow"), DialogResult.Yes));
			Assert.Contains("Table SalesInvoice (0 rows)", Shown(bill));
			bill.CBBillNumbers.Text = "S-1";
			// Answering No at the delete prompt leaves both S-1 rows untouched.
			Ui.Answer(() => Ui.Click(bill, "cmdDelete"), DialogResult.No, Password("admin"));
			Assert.Equal("2", Db.Scalar("select count(*) from Sales where vnum='S-1'"));
		}

		[Fact]
		public void EachCachedWrapperCreatesANewReportOfItsClassSitedLikeIt()
		{
			// Every type in the main assembly that implements `ICachedReport` is expected, 24 in
			// all.
			var wrappers = typeof(MainForm).Assembly.GetTypes().Where(t => typeof(ICachedReport).IsAssignableFrom(t)).ToList();
			Assert.Equal(24, wrappers.Count);
			Container container = new Container();
			foreach (Type t in wrappers)
			{
				Component wrapper = (Component)Activator.CreateInstance(t);
				// Adding the wrapper to a container gives it a Site, which each created report
				// must share.
				container.Add(wrapper);
				ReportDocument first = ((ICachedReport)wrapper).CreateReport();
				// Each wrapper's class name is "Cached" followed by the report class name in the
				// same namespace. Every call to `CreateReport` must return a new instance.
				Assert.Equal(t.Namespace + "." + t.Name.Substring("Cached".Length), first.GetType().FullName);
				Assert.Same(wrapper.Site, first.Site);
				Assert.NotSame(first, ((ICachedReport)wrapper).CreateReport());
			}
		}
	}
}
