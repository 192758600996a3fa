using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Sales invoice, new format. ShowCrysRpt gives it the SalesInvoice table, the title
 /// (Section1) and the Advance table for its Advance subreport.
 /// </summary>
 public class RPTSalesInvoiceNew : ReportClass
 {

  public RPTSalesInvoiceNew() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
