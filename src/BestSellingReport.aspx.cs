using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Component;

namespace CyleVio
{
    /// <summary>
    /// /best-selling-report: the active reports the reader may see (a visitor the public ones, a member also the members'),
    /// in the way of the home page's report block. "Buy now" puts the report in the session as the home page does and
    /// goes to /payment.
    /// </summary>
    public partial class BestSellingReport : System.Web.UI.Page
    {
        protected HtmlGenericControl PnlBestSellingReport;
        protected Repeater RptrBestSellingReport;
        protected Literal ltrMsg;

        protected void Page_Load(object sender, EventArgs e)
        {
            Page.Title = "Best Selling Reports";
            if (!IsPostBack)
            {
                BestSellingReportData reports = new BestSellingReportData();
                reports.DisplayForUserOrPublic = Session["CustomerID"] != null ? 0 : 1;
                DataSet ds = reports.SelectAllActiveBestSellingReportForFrontEnd();
                RptrBestSellingReport.DataSource = ds.Tables[0];
                RptrBestSellingReport.DataBind();
                PnlBestSellingReport.Visible = ds.Tables[0].Rows.Count > 0;
                ltrMsg.Text = ds.Tables[0].Rows.Count > 0 ? "" : "No reports yet.";
            }
        }

        protected void RptrBestSellingReport_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            if (e.CommandName == "Buy now")
            {
                BestSellingReportData report = new BestSellingReportData();
                report.BestSellingReportID = Convert.ToInt32(e.CommandArgument);
                SqlDataReader dr = report.SelectBestSellingReportDataByBestSellingReportID();
                while (dr.Read())
                {
                    Session["BestSellingReportID"] = dr["BestSellingReportID"].ToString();
                    Session["BestSellingReportTitle"] = dr["BestSellingReportTitle"].ToString();
                    Session["BestSellingReportPrice"] = dr["BestSellingReportPrice"].ToString();
                    Session["BestSellingReportPriceForMember"] = dr["BestSellingReportPriceForMember"].ToString();
                }
                dr.Close();
            }
            Response.Redirect("/payment", false);
        }
    }
}
