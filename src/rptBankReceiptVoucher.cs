using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report rptBankReceiptVoucher, made only by its CachedrptBankReceiptVoucher wrapper.
 /// </summary>
 public class rptBankReceiptVoucher : ReportClass
 {

  public rptBankReceiptVoucher() { }
 }
}
