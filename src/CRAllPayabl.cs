using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Payables of one party. Payable gives it the tables Acc, AllPurchases and AllPayments,
 /// the party in txtParty (Section1), and suppresses Section4 and Section6.
 /// </summary>
 public class CRAllPayabl : ReportClass
 {

  public CRAllPayabl() { }

  public Section Section1
  {
   get { return GetSection("Section1"); }
  }

  public Section Section4
  {
   get { return GetSection("Section4"); }
  }

  public Section Section6
  {
   get { return GetSection("Section6"); }
  }
 }
}
