using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report rptBankVoucher, made only by its CachedrptBankVoucher wrapper.
 /// </summary>
 public class rptBankVoucher : ReportClass
 {

  public rptBankVoucher() { }
 }
}
