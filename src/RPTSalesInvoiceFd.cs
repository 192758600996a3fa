using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Typed report RPTSalesInvoiceFd, made only by its CachedRPTSalesInvoiceFd wrapper.
 /// </summary>
 public class RPTSalesInvoiceFd : ReportClass
 {

  public RPTSalesInvoiceFd() { }
 }
}
