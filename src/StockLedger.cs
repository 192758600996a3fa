using CrystalDecisions.CrystalReports.Engine;

namespace NorreLix
{
 /// <summary>
 /// Stock ledger. paraStock gives it the StockLedger table.
 /// </summary>
 public class StockLedger : ReportClass
 {

  public StockLedger() { }
 }
}
