/*
 * Admin page that lists user types in a grid and lets a signed-in admin filter, search, sort,
 * page, reorder, edit, delete and bulk change their status. Every path that refreshes the list
 * goes through BindUserTypeGrid. It copies the dropdown and search box into the shared
 * ObjUserType, has it fill GvUserType, then re-sorts the returned table and shows totals. Sort
 * column and direction are kept in ViewState under sortExp and sortOrder so they survive
 * postbacks. Page_Load must seed both on the first request, because later handlers call ToString
 * on them.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    
public partial class ManageUserType : System.Web.UI.Page
{
    /// <summary>
    /// Error publisher; in this page only the display order handler uses it.
    /// </summary>
    Utility.ManageException ObjEx = new Utility.ManageException();

    /// <summary>
    /// One component instance per request, shared by all handlers; each handler sets the properties
    /// it needs just before calling a component method.
    /// </summary>
    Component.UserType ObjUserType = new Component.UserType();
    #region Sort Order
    /// <summary>
    /// Reading this property flips the stored direction before returning it: from "" or "asc" it
    /// stores and returns "desc", and from "desc" it returns "asc". Only the Sorting handler reads
    /// it. Other handlers read ViewState["sortOrder"] directly, so they reuse the current direction
    /// without flipping it.
    /// </summary>
    public String sortOrder
    {
        set
        {
            this.ViewState["sortOrder"] = value;
        }
        get
        {
            // A missing ViewState entry would make ToString throw here, which is why Page_Load
            // seeds it with an empty string.
            if (this.ViewState["sortOrder"].ToString() == "desc")
                this.ViewState["sortOrder"] = "asc";
            else
                this.ViewState["sortOrder"] = "desc";

            return this.ViewState["sortOrder"].ToString();
        }
    }
    #endregion
    

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an Admin entry in Session the request goes to the login page; Response.Redirect
        // with one argument ends the response, so nothing below runs.
        if (Session["Admin"] == null)
        {
            Response.Redirect("/LordeRex/login");
        }



        // Shows a message another page left in Session and then clears it, so it appears only
        // once.
        lblMsg.Text = Convert.ToString(Session["msg"]);

        Session["msg"] = null;
        // Only the first request seeds the sort state and binds; postbacks rely on the handler
        // that fired to rebind.
        if (!IsPostBack)
        {

            this.ViewState["sortOrder"] = "";
            this.ViewState["sortExp"] = "";
            //Bind Grid For UserType
            BindUserTypeGrid("", "");
        }

        // The bulk buttons post back only when the client function returns true; returning false
        // cancels the click.
        btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
        btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
        btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");

    }

    /// <summary>
    /// BindUserTypeGrid reads the dropdown itself, so this value is set again there. A new filter
    /// binds with no sort, whatever ViewState holds.
    /// </summary>
    protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
    {

        ObjUserType.UserTypeName = DdTeamType.SelectedValue;

        BindUserTypeGrid("", "");
    }

    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ObjUserType.UpdatedBy = txtSerachData.Text;
        BindUserTypeGrid("", "");
    }


    /// <summary>
    /// sortExp is a column name and sortDir is "asc" or "desc". With an empty sortExp, the table
    /// keeps the order the component returned. For example, "UserTypeName" and "desc" give the sort
    /// "UserTypeName desc".
    /// </summary>
    private void BindUserTypeGrid(string sortExp, string sortDir)
    {
        ObjUserType.UserTypeName = DdTeamType.SelectedValue;
        ObjUserType.UpdatedBy = txtSerachData.Text;

        ObjUserType.SelectAllUserType(GvUserType);

        // Rows holds only the rows the grid rendered, so zero means nothing matched the filter;
        // the grid, totals and action panels are then hidden.
        if (GvUserType.Rows.Count == 0)
        {
            GvUserType.Visible = false;
            lblError.Text = "Record Not Found";
            lblTotalNoOFStore.Text = "";
            PnlTotalData.Visible = false;
            PnlAction.Visible = false;
        }
        else
        {
            // The cast needs the component to leave a DataTable as the grid's DataSource; any
            // other source type throws here.
            System.Data.DataTable dataTable = (System.Data.DataTable)GvUserType.DataSource;

            DataView dataView = dataTable.DefaultView;
            if (sortExp != string.Empty)
            {
                dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
            }

            GvUserType.DataSource = dataView;
            GvUserType.DataBind();

            GvUserType.Visible = true;
            lblError.Text = "";

            PnlTotalData.Visible = true;
            PnlAction.Visible = true;

            #region COUNT TOTAL DATA
            // Filters are set after DataBind, so they change only the counts, not what the grid
            // shows. dataTable.Rows.Count stays the unfiltered total. For example, 5 rows with 3
            // at ActiveStatus 1 and 2 at 0 show 5, 3 and 2.
            dataView.RowFilter = "ActiveStatus = 1";
            System.Data.DataTable TotalActiveDataTable = dataView.ToTable();
            dataView.RowFilter = "ActiveStatus = 0";
            System.Data.DataTable TotalInActiveDataTable = dataView.ToTable();

            ltrTotalData.Text = dataTable.Rows.Count.ToString();
            ltrTotalActiveData.Text = TotalActiveDataTable.Rows.Count.ToString();
            ltrTotalInActiveData.Text = TotalInActiveDataTable.Rows.Count.ToString();
            lblTotalNoOFStore.Text = "Total no of UserType : " + dataTable.Rows.Count.ToString();
            #endregion
        }
    }

    /// <summary>
    /// A return of 547 is shown as related records existing and leaves the grid as it is. Any other
    /// value counts as success and rebinds with the stored sort. Exceptions only set lblError and
    /// are not published.
    /// </summary>
    private void DeleteRecord(int UserTypeID)
    {

        try
        {
            ObjUserType.UserTypeID = UserTypeID;

            int Returns = ObjUserType.DeletUserTypeByID();

            if (Returns == 547)
            {
                lblMsg.Text = "Related Record Exist";
            }
            else
            {
                lblMsg.Text = "Record Successfully Deleted";
                this.BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
        }
        catch (Exception Ex)
        {
            lblError.Text = Ex.Message;
        }
    }

    #region Events

    #region GridView
    /// <summary>
    /// The direction comes straight from ViewState rather than the flipping property, so turning a
    /// page keeps the current sort.
    /// </summary>
    protected void GvUserType_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        //Set the index of the new display page.
        GvUserType.PageIndex = e.NewPageIndex;

        //This will reassign the datasource to the GridView control and calls the DataBind method 
        //to refresh the GridView control with the new page of data.
        this.BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
    }

    /// <summary>
    /// Edit leaves the page with the row's ID in the query string. Delete parses CommandArgument as
    /// an int, which happens outside DeleteRecord's try.
    /// </summary>
    protected void GvUserType_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Edit")
        {
            Response.Redirect("/LordeRex/addupd-user-type?ID=" + Convert.ToString(e.CommandArgument));
        }
        else if (e.CommandName == "Delete")
        {
            int intUserTypeID = Convert.ToInt32(e.CommandArgument);
            DeleteRecord(intUserTypeID);
        }
    }

    /// <summary>
    /// The GridView raises this for the Delete command after RowCommand has already deleted the
    /// record, so this handler only rebinds.
    /// </summary>
    protected void GvUserType_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        this.BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
    }
    #endregion

    #region Buttons
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("/LordeRex/addupd-user-type");
    }

    protected void btnUpdateOrder_Click(object sender, EventArgs e)
    {
        try
        {
            string strDisplayOrder = String.Empty;
            // Only the rows of the current page are walked, so only their display orders are
            // saved, one call per row.
            for (int i = 0; i < GvUserType.Rows.Count; i++)
            {
                // Both the hidden ID and the order box must sit inside column 2 of each row.
                HiddenField HDID = (HiddenField)GvUserType.Rows[i].Cells[2].FindControl("HiddenField1");
                TextBox txtDisplayOrder = (TextBox)GvUserType.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                strDisplayOrder = txtDisplayOrder.Text;
                ObjUserType.UserTypeID = Convert.ToInt32(HDID.Value);
                // One bad entry in the display order boxes throws and stops the loop, so rows
                // before it are saved and rows after it are not; the error is shown and the grid
                // rebound.
                ObjUserType.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);

                ObjUserType.UpdateUserTypeDisplayOrder();
            }
            this.BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        catch (Exception Ex)
        {
            // The rebind runs before lblError is set, because binding clears lblError whenever
            // rows exist.
            ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", Ex);
            this.BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            lblError.Text = Ex.Message;
        }
    }
    protected void GvUserType_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Each click flips the direction, whichever column is clicked: the first click after load
        // gives "desc", the next "asc". The column is stored only after binding, so paging and
        // bulk actions reuse it.
        this.BindUserTypeGrid(e.SortExpression, this.sortOrder);
        this.ViewState["sortExp"] = e.SortExpression;
    }
    #endregion
    /// <summary>
    /// hdnIDData carries the IDs picked in the browser. They are sent in UpdatedBy with the action
    /// word in UserTypeName, and a return of 1 means success. The field is cleared afterwards so
    /// the next postback doesn't resend them.
    /// </summary>
    protected void btnActive_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        ObjUserType.UserTypeName = "Active";

        ObjUserType.UpdatedBy = hdnIDData.Value;

        intReturn = ObjUserType.UpdateStatusInBulkByAdmin();

        if (intReturn == 1)
        {
            BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

            lblMsg.Text = "Record Successfully Active";
        }
        else
            lblError.Text = "Record Not Update, Please Try Again After Some Time";

        hdnIDData.Value = "";
    }

    protected void btnInActive_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        ObjUserType.UserTypeName = "InActive";

        ObjUserType.UpdatedBy = hdnIDData.Value;

        intReturn = ObjUserType.UpdateStatusInBulkByAdmin();

        if (intReturn == 1)
        {
            BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

            lblMsg.Text = "Record Successfully InActive";
        }
        else
            lblError.Text = "Record Not Update, Please Try Again After Some Time";

        hdnIDData.Value = "";
    }

    /// <summary>
    /// Sends the word "Delete" through the same bulk call; any result other than 1 is shown as
    /// related records existing.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        ObjUserType.UserTypeName = "Delete";

        ObjUserType.UpdatedBy = hdnIDData.Value;

        intReturn = ObjUserType.UpdateStatusInBulkByAdmin();

        if (intReturn == 1)
        {
            BindUserTypeGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

            lblMsg.Text = "Record Successfully Delete";
        }
        else
            lblError.Text = "Related Record Exist";
    } 
    #endregion
}
}
