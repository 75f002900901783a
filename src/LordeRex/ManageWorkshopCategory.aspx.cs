/*
 * Admin page that lists workshop categories in a grid and lets a signed-in admin filter, search,
 * sort, page, reorder, edit, delete and bulk change their status. Every path that refreshes the
 * list goes through BindWorkshopCategoryGrid. It copies the dropdown and search box into the
 * shared ObjCategory, has it fill GvWorkshopCategory, then re-sorts the returned table and shows
 * active and inactive totals. Sort column and direction live in ViewState under sortExp and
 * sortOrder. Page_Load must seed both on the first request, because later handlers call ToString
 * on them.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    
public partial class ManageWorkshopCategory : System.Web.UI.Page
{
    /// <summary>
    /// Error publisher, used only when saving display orders fails.
    /// </summary>
    Utility.ManageException ObjEx = new Utility.ManageException();

    /// <summary>
    /// Shared by all handlers in a request; each sets the properties it needs just before calling a
    /// component method.
    /// </summary>
    Component.WorkshopCategory ObjCategory = new Component.WorkshopCategory();
    #region Sort Order
    /// <summary>
    /// Reading this toggles the stored direction first: "" or "asc" turn into "desc", and "desc"
    /// turns into "asc". Only the Sorting handler reads it. Paging, deletes and bulk actions read
    /// ViewState["sortOrder"] directly, so they keep the current direction.
    /// </summary>
    public String sortOrder
    {
        set
        {
            this.ViewState["sortOrder"] = value;
        }
        get
        {
            // A null ViewState entry would throw on ToString, so Page_Load must have seeded it.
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
        // Without an Admin entry in Session the request is redirected to login, and the response
        // ends there.
        if (Session["Admin"] == null)
        {
            Response.Redirect("/LordeRex/login");
        }


        // Displays a message another page stored in Session, then clears it so a refresh doesn't
        // show it again.
        lblMsg.Text = Convert.ToString(Session["msg"]);

        Session["msg"] = null;
        // Sort state is seeded and the grid bound only on the first request; postbacks rebind in
        // whichever handler fired.
        if (!IsPostBack)
        {

            this.ViewState["sortOrder"] = "";
            this.ViewState["sortExp"] = "";
            //Bind Grid For WorkshopCategory
            BindWorkshopCategoryGrid("", "");
        }

        // Each bulk button posts back only when the client check returns true.
        btnActive.Attributes.Add("OnClick", "return pagestatuscheck();");
        btnInActive.Attributes.Add("OnClick", "return pagestatuscheck();");
        btnDelete.Attributes.Add("OnClick", "return pagestatuscheck();");
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ObjCategory.UpdatedBy = txtSerachData.Text;
        BindWorkshopCategoryGrid("", "");
    }

    /// <summary>
    /// The bind method reads DdTeamType again, and a new filter binds with no sort.
    /// </summary>
    protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
    {
            ObjCategory.WorkshopCategoryName = DdTeamType.SelectedValue;

            BindWorkshopCategoryGrid("", "");
    }

    /// <summary>
    /// sortExp is a column name and sortDir "asc" or "desc"; an empty sortExp keeps the component's
    /// order. For example, "WorkshopCategoryName" and "desc" sort by "WorkshopCategoryName desc".
    /// </summary>
    private void BindWorkshopCategoryGrid(string sortExp, string sortDir)
    {
        ObjCategory.WorkshopCategoryName = DdTeamType.SelectedValue;
        ObjCategory.UpdatedBy = txtSerachData.Text;

        ObjCategory.SelectAllWorkshopCategory(GvWorkshopCategory);

        // Rows counts only rendered rows, so zero means nothing matched; the grid, totals and bulk
        // action panels are hidden.
        if (GvWorkshopCategory.Rows.Count == 0)
        {
            GvWorkshopCategory.Visible = false;
            lblError.Text = "Record Not Found";
            lblTotalNoOFStore.Text = "";
            PnlTotalData.Visible = false;
            PnlAction.Visible = false;
        }
        else
        {
            // Assumes the component left a DataTable as DataSource; another type throws on the
            // cast.
            System.Data.DataTable dataTable = (System.Data.DataTable)GvWorkshopCategory.DataSource;

            DataView dataView = dataTable.DefaultView;
            if (sortExp != string.Empty)
            {
                dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
            }

            GvWorkshopCategory.DataSource = dataView;
            GvWorkshopCategory.DataBind();

            GvWorkshopCategory.Visible = true;
            lblError.Text = "";

            PnlTotalData.Visible = true;
            PnlAction.Visible = true;

            #region COUNT TOTAL DATA
            // Filtering happens after DataBind, so only the counts use it, and
            // dataTable.Rows.Count remains the unfiltered total. For example, 4 categories with 1
            // active and 3 inactive show 4, 1 and 3; rows with any other status count only in the
            // total.
            dataView.RowFilter = "ActiveStatus = 1";
            System.Data.DataTable TotalActiveDataTable = dataView.ToTable();
            dataView.RowFilter = "ActiveStatus = 0";
            System.Data.DataTable TotalInActiveDataTable = dataView.ToTable();

            ltrTotalData.Text = dataTable.Rows.Count.ToString();
            ltrTotalActiveData.Text = TotalActiveDataTable.Rows.Count.ToString();
            ltrTotalInActiveData.Text = TotalInActiveDataTable.Rows.Count.ToString();
            lblTotalNoOFStore.Text = "Total no of Workshop Category : " + dataTable.Rows.Count.ToString();
            #endregion
        }
    }

    /// <summary>
    /// A return of 547 is shown as related records existing, and the grid is not rebound. Any other
    /// value is treated as deleted and rebinds with the saved sort. Exceptions go to lblError
    /// unpublished.
    /// </summary>
    private void DeleteRecord(int WorkshopCategoryID)
    {

        try
        {
            ObjCategory.WorkshopCategoryID = WorkshopCategoryID;

            int Returns = ObjCategory.DeletWorkshopCategoryByID();

            if (Returns == 547)
            {
                lblMsg.Text = "Related Record Exist";
            }
            else
            {
                lblMsg.Text = "Record Successfully Deleted";
                this.BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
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
    /// The direction is read straight from ViewState, so a page change keeps the current sort
    /// instead of reversing it.
    /// </summary>
    protected void GvWorkshopCategory_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        //Set the index of the new display page.
        GvWorkshopCategory.PageIndex = e.NewPageIndex;

        //This will reassign the datasource to the GridView control and calls the DataBind method 
        //to refresh the GridView control with the new page of data.
        this.BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
    }

    /// <summary>
    /// Edit redirects with the row's ID in the query string. Delete converts CommandArgument to an
    /// int before DeleteRecord's try block starts.
    /// </summary>
    protected void GvWorkshopCategory_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Edit")
        {
            Response.Redirect("/LordeRex/addupd-workshop-category?ID=" + Convert.ToString(e.CommandArgument));
        }
        else if (e.CommandName == "Delete")
        {
            int intWorkshopCategoryID = Convert.ToInt32(e.CommandArgument);
            DeleteRecord(intWorkshopCategoryID);
        }
    }

    /// <summary>
    /// The GridView raises this for the Delete command after RowCommand has done the deletion; here
    /// it only rebinds.
    /// </summary>
    protected void GvWorkshopCategory_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        this.BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
    }
    #endregion

    #region Buttons
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("/LordeRex/addupd-workshop-category");
    }

    protected void btnUpdateOrder_Click(object sender, EventArgs e)
    {
        try
        {
            string strDisplayOrder = String.Empty;
            // GridView Rows covers only the current page, so orders on other pages are not saved;
            // each row is written with its own call.
            for (int i = 0; i < GvWorkshopCategory.Rows.Count; i++)
            {
                // The hidden ID and the display order box must both sit in column 2 of each row.
                // An entry that is not a number stops the loop partway through; the error is shown
                // and the grid rebound.
                HiddenField HDID = (HiddenField)GvWorkshopCategory.Rows[i].Cells[2].FindControl("HiddenField1");
                TextBox txtDisplayOrder = (TextBox)GvWorkshopCategory.Rows[i].Cells[2].FindControl("txtDisplayOrder");
                strDisplayOrder = txtDisplayOrder.Text;
                ObjCategory.WorkshopCategoryID = Convert.ToInt32(HDID.Value);
                ObjCategory.DisplayOrder = Convert.ToInt32(txtDisplayOrder.Text);

                ObjCategory.UpdateWorkshopCategoryDisplayOrder();
            }
            this.BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
        }
        catch (Exception Ex)
        {
            // The rebind comes before lblError is set, since binding clears lblError whenever rows
            // exist.
            ObjEx.PublishError("Error in procedure UpdateDisplayOrder()", Ex);
            this.BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            lblError.Text = Ex.Message;
        }
    }


    protected void GvWorkshopCategory_Sorting(object sender, GridViewSortEventArgs e)
    {
        // Each click flips the direction whatever column is clicked, starting at "desc" after
        // load. The column is stored after binding, so later rebinds reuse it.
        this.BindWorkshopCategoryGrid(e.SortExpression, this.sortOrder);
        this.ViewState["sortExp"] = e.SortExpression;
    }
    #endregion
    /// <summary>
    /// The IDs chosen in the browser come from hdnIDData and travel in UpdatedBy, with the action
    /// word in WorkshopCategoryName. A return of 1 means success. Clearing the field afterwards
    /// keeps the next postback from resending them.
    /// </summary>
    protected void btnActive_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        ObjCategory.WorkshopCategoryName = "Active";

        ObjCategory.UpdatedBy = hdnIDData.Value;

        intReturn = ObjCategory.UpdateStatusInBulkByAdmin();

        if (intReturn == 1)
        {
            BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

            lblMsg.Text = "Record Successfully Active";
        }
        else
            lblError.Text = "Record Not Update, Please Try Again After Some Time";

        hdnIDData.Value = "";
    }

    protected void btnInActive_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        ObjCategory.WorkshopCategoryName = "InActive";

        ObjCategory.UpdatedBy = hdnIDData.Value;

        intReturn = ObjCategory.UpdateStatusInBulkByAdmin();

        if (intReturn == 1)
        {
            BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

            lblMsg.Text = "Record Successfully InActive";
        }
        else
            lblError.Text = "Record Not Update, Please Try Again After Some Time";

        hdnIDData.Value = "";
    }

    /// <summary>
    /// Sends "Delete" through the same bulk call; any result other than 1 is reported as related
    /// records existing.
    /// </summary>
    protected void btnDelete_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        ObjCategory.WorkshopCategoryName = "Delete";

        ObjCategory.UpdatedBy = hdnIDData.Value;

        intReturn = ObjCategory.UpdateStatusInBulkByAdmin();

        if (intReturn == 1)
        {
            BindWorkshopCategoryGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

            lblMsg.Text = "Record Successfully Delete";
        }
        else
            lblError.Text = "Related Record Exist";
    } 
    #endregion
}
}
