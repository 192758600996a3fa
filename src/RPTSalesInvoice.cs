using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Sales invoice. ShowCrysRpt gives it the SalesInvoice table, the title (Section1) and
 /// data for its Advance subreport.
 /// </summary>
 public class RPTSalesInvoice : ReportClass
 {

  public RPTSalesInvoice() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
