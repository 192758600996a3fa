using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Statement of sales. RptChalanRegNew gives it the SOS table and the dates in from and to
 /// (Section1).
 /// </summary>
 public class Stat_of_Sale : ReportClass
 {

  public Stat_of_Sale() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }
 }
}
