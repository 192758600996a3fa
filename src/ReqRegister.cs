using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Requisition register. RptChalanRegNew gives it the ReqRegister table and the dates in
 /// from and to (Section1).
 /// </summary>
 public class ReqRegister : ReportClass
 {

  public ReqRegister() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
