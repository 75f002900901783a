/*
 * Backs an admin page that lists banner records of the type picked in DdBannerType, with sorting,
 * paging, per-row edit or delete, and saving display order. Each action sets properties on
 * ObjBannerData, calls one of its methods, then rebuilds the grid through BindBannerGrid, which
 * reapplies the sort kept in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Utility;
namespace CyleVio.LordeRex
{
    public partial class ManageBannerIamges : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        Component.BannerData ObjBannerData = new Component.BannerData();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so nothing below runs without an admin session.
            if (Session["Admin"] == null)
            { Response.Redirect("/LordeRex/login"); }

            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null;
            if (!IsPostBack)
            {
                // Both keys must exist before a postback handler calls ToString on them.
                this.ViewState["sortOrder"] = "";
                this.ViewState["sortExp"] = "";
                BindBannerGrid("", "");
            }
        }


        protected void DdBannerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            BindBannerGrid("", "");
        }
        #region Bind Grid

        /// <summary>
        /// The banner type filter is read from the dropdown on every bind. The select call is
        /// expected to bind a DataTable to the grid, which is then sorted, for example by "Col
        /// desc", and bound again.
        /// </summary>
        private void BindBannerGrid(string sortExp, string sortDir)
        {
            ObjBannerData.BannerType = DdBannerType.SelectedValue ;
            ObjBannerData.SelectAllBannerDataForAdmin(GvBanner);
            if (GvBanner.Rows.Count == 0)
            {
                GvBanner.Visible = false;
                lblError.Text = "Record Not Found";
            }
            else
            {
                DataTable dtbl = (DataTable)GvBanner.DataSource;
                DataView DView = dtbl.DefaultView;
                if (sortExp != string.Empty)
                {
                    DView.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvBanner.DataSource = DView;
                GvBanner.DataBind();
                GvBanner.Visible = true;
                lblError.Text = "";
            }
        }
        #endregion        

        #region Delete Record
        /// <summary>
        /// A result of 547 is reported as related records existing and skips the reload; exceptions
        /// go to lblError.
        /// </summary>
        private void DeleteRecord(int BannerID)
        {
            try
            {
                ObjBannerData.BannerID = BannerID;
                int result = ObjBannerData.DeletBannerDataByBannerID();
                if (result == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindBannerGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        #endregion

        #region Grid events
        protected void GvBanner_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvBanner.PageIndex = e.NewPageIndex;
            BindBannerGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        /// <summary>
        /// Edit passes CommandArgument as the BannerID query value; Delete converts it to int and
        /// deletes that banner.
        /// </summary>
        protected void GvBanner_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            if(e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-banner-images?BannerID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int ID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(ID);
            }
        }
        /// <summary>
        /// Needed because the GridView raises RowDeleting for a Delete command and throws without a
        /// handler.
        /// </summary>
        protected void GvBanner_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindBannerGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        #endregion

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-banner-images");
        }

        /// <summary>
        /// Saves the order typed in each row of the current page, with one update per row, using
        /// HiddenField1 and txtDisplayOrder from the third cell. Empty or non-numeric text throws
        /// in Convert.ToInt32; rows already saved stay saved, and the catch publishes the error,
        /// rebinds and shows it.
        /// </summary>
        protected void btnUpdateOrder_Click(object sender, EventArgs e)
        {
            try
            {
                String DO = String.Empty;
                for (int i = 0; i < GvBanner.Rows.Count; i++)
                {
                    HiddenField hfBannerID = (HiddenField)GvBanner.Rows[i].Cells[2].FindControl("HiddenField1");
                    TextBox txtDisplayOrder = (TextBox)GvBanner.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                    DO = txtDisplayOrder.Text;
                    ObjBannerData.BannerID = Convert.ToInt32(hfBannerID.Value);
                    ObjBannerData.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);
                    ObjBannerData.UpdateBannerDisplayOrder();
                }
                lblMsg.Text = "Order Updated Successfully";
                BindBannerGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
            catch (Exception Ex)
            {
                ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", Ex);
                BindBannerGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
                lblError.Text = Ex.Message;
            }
        }
        /// <summary>
        /// Each read flips the stored direction, from "" or "asc" to "desc" and from "desc" to
        /// "asc", and returns it; only GvBanner_Sorting reads it.
        /// </summary>
        public string sortOrder
        {
            get
            {
                if (this.ViewState["sortOrder"].ToString() == "desc")
                    this.ViewState["sortOrder"] = "asc";
                else this.ViewState["sortOrder"] = "desc";
                return this.ViewState["sortOrder"].ToString();
            }
            set
            {
                this.ViewState["sortOrder"] = value;
            }
        }
        /// <summary>
        /// Every header click reverses the direction; the expression is stored so paging, deletes
        /// and order updates keep the sort.
        /// </summary>
        protected void GvBanner_Sorting(object sender, GridViewSortEventArgs e)
        {
            BindBannerGrid(e.SortExpression, sortOrder);
            this.ViewState["sortExp"] = e.SortExpression;
        }
    }
}
