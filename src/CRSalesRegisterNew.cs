using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Sales register by voucher. RptChalanRegNew gives it the SalesRegister table and the
 /// heading (Section1).
 /// </summary>
 public class CRSalesRegisterNew : ReportClass
 {

  public CRSalesRegisterNew() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
