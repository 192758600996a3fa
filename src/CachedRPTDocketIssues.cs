/*
 * Wraps the RPTDocketIssues report as a component that answers the ICachedReport contract with
 * fixed values. It reports itself as cacheable, as not sharing database logon info, and as using
 * CachedReportConstants.DEFAULT_TIMEOUT. Each CreateReport call builds a new report bound to this
 * component's Site.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.CrystalReports.ViewerObjectModel;



namespace NorreLix
{
 [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
 public class CachedRPTDocketIssues : Component, ICachedReport
 {

  public CachedRPTDocketIssues() { }


  #region ICachedReport Members

  /// <summary>
  /// The setters of these three properties discard what is assigned, so the designer or callers
  /// cannot change the fixed getter results.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual bool IsCacheable
  {
   get { return true; }
   set { }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual bool ShareDBLogonInfo
  {
   get { return false; }
   set { }
  }

  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public virtual TimeSpan CacheTimeOut
  {
   get { return CachedReportConstants.DEFAULT_TIMEOUT; }
   set { }
  }

  public virtual ReportDocument CreateReport()
  {
   // A new instance is returned on every call, and Site is copied so the report sees the same
   // container services as this component.
   RPTDocketIssues rptDoc = new RPTDocketIssues();
   rptDoc.Site = this.Site;

   return rptDoc;

  }

  public virtual string GetCustomizedCacheKey(RequestContext request)
  {
   String key = null;

   //Default implementation by runtime

   return key;

  }

  #endregion
 }
}
