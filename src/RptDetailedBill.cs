using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Vouchers detail sheet. ShowCrysRpt gives it the DSalesInvoice table and the title
 /// (Section1).
 /// </summary>
 public class RptDetailedBill : ReportClass
 {

  public RptDetailedBill() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
