using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Issue register. RptChalanRegNew gives it the IssueRegister table and the dates in from
 /// and to (Section1).
 /// </summary>
 public class IssueRegister : ReportClass
 {

  public IssueRegister() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
