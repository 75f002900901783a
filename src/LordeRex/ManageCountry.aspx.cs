/*
 * Admin page that lists countries in a GridView with a search box, sorting, paging, edit and
 * delete. BindCountryGrid sends the search text through the shared ObjCountryData, rebinds the
 * result through a DataView sorted by the given column and direction, and shows a total. The sort
 * state survives postbacks in ViewState, seeded with empty strings on first load so later ToString
 * calls have a value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.Data.SqlClient;
using Component;
using Utility;

namespace CyleVio.LordeRex
{
    public partial class ManageCountry : System.Web.UI.Page
    {
        ManageException ObjEx = new ManageException();
        Country ObjCountryData = new Country();
        protected void Page_Load(object sender, EventArgs e)
        {
            // No admin session sends the request to the login page, and the single-argument
            // Redirect ends the response.
            if (Session["Admin"] == null)
            {
                Response.Redirect("/LordeRex/login");
            }
            // The session message shows once, because it is cleared right after being read.
            lblMsg.Text = Convert.ToString(Session["msg"]);
            Session["msg"] = null; 

            if (!IsPostBack)
            {
                ViewState["sortOrder"] = "";
                ViewState["sortExp"] = "";
                BindCountryGrid("", "");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            ObjCountryData.UpdatedBy = txtSerachData.Text;
            BindCountryGrid("", "");
        }

        /// <summary>
        /// With no rows the grid is hidden and the total cleared. Otherwise the DataTable that
        /// SelectAllCountry set as the grid's source is wrapped in its default view and sorted when
        /// sortExp is non-empty; for example, column C with "desc" gives "C desc". The view is then
        /// rebound.
        /// </summary>
        private void BindCountryGrid(string sortExp, string sortDir)
        {
            ObjCountryData.UpdatedBy = txtSerachData.Text;
            ObjCountryData.SelectAllCountry(GvCountry);
            if (GvCountry.Rows.Count == 0)
            {
                GvCountry.Visible = false;
                lblError.Text = "Record Not Found";
                lblTotalNoOFOrder.Text = "";
            }
            else
            {
                DataTable dt = (DataTable)GvCountry.DataSource;
                DataView dv = dt.DefaultView;
                if (sortExp != string.Empty)
                {
                    dv.Sort = string.Format("{0} {1}", sortExp, sortDir);
                }
                GvCountry.DataSource = dv;
                GvCountry.DataBind();
                GvCountry.Visible = true;
                lblError.Text = "";
                lblTotalNoOFOrder.Text = "Total No Of Country Data : " + dt.Rows.Count.ToString();
            }
        }

        /// <summary>
        /// A return of 547 is reported as related records existing with no rebind; any other return
        /// counts as deleted and rebinds with the saved sort.
        /// </summary>
        private void DeleteRecord(int CountryIDd)
        {
            try
            {
                ObjCountryData.CountryID = CountryIDd;
                int Ret = ObjCountryData.DeleteCountryByID();
                if (Ret == 547)
                {
                    lblMsg.Text = "Related Record Exist";
                }
                else
                {
                    lblMsg.Text = "Record Successfully Deleted";
                    BindCountryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        protected void GvCountry_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GvCountry.PageIndex = e.NewPageIndex;
            BindCountryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvCountry_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Edit passes the argument unchanged as CountryID in the query string; Delete parses
            // it with Convert.ToInt32, which throws on non-numeric text.
            if (e.CommandName == "Edit")
            {
                Response.Redirect("/LordeRex/addupd-country" + "?CountryID=" + e.CommandArgument);
            }
            else if (e.CommandName == "Delete")
            {
                int CountryID = Convert.ToInt32(e.CommandArgument);
                DeleteRecord(CountryID);
            }
        }
        /// <summary>
        /// Needed because a Delete command also raises RowDeleting, which the GridView requires to
        /// be handled; it rebinds with the saved sort.
        /// </summary>
        protected void GvCountry_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            BindCountryGrid(ViewState["sortExp"].ToString(), ViewState["sortOrder"].ToString());
        }

        protected void GvCountry_Sorting(object sender, GridViewSortEventArgs e)
        {
            // Reading sortOrder flips the direction on each click regardless of column; the column
            // is stored after the bind.
            BindCountryGrid(e.SortExpression, sortOrder);
            ViewState["sortExp"] = e.SortExpression;
        }

        /// <summary>
        /// Each get toggles the stored value between "desc" and "asc", treating "" as not "desc",
        /// so the first sort is descending.
        /// </summary>
        public string sortOrder
        {
            get
            {
                if (ViewState["sortOrder"].ToString() == "desc")
                    ViewState["sortOrder"] = "asc";
                else
                    ViewState["sortOrder"] = "desc";
                return ViewState["sortOrder"].ToString();
            }
            set
            {
                ViewState["sortOrder"] = value;
            }
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            Response.Redirect("/LordeRex/addupd-country");
        }

        
    }
}
