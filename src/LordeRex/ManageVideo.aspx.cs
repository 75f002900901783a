/*
 * Admin page that lists videos in a grid and lets a signed-in admin filter, search, sort, page,
 * edit, delete and apply one bulk action chosen from a dropdown. Every refresh goes through
 * BindVideoGrid. It copies the dropdown and search box into the shared ObjVideoData, has it fill
 * GvVideo, re-sorts the returned table, and shows totals by active status and by audience. Sort
 * column and direction persist in ViewState under sortExp and sortOrder. Page_Load seeds them on
 * the first request so later handlers can call ToString on them.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

namespace CyleVio.LordeRex
{
    
public partial class ManageVideo : System.Web.UI.Page
{
    /// <summary>
    /// Error publisher; nothing in this page calls it.
    /// </summary>
    Utility.ManageException ObjEx = new Utility.ManageException();

    /// <summary>
    /// Shared component for the request; handlers set its properties right before each call that
    /// uses them.
    /// </summary>
    Component.VideoData ObjVideoData = new Component.VideoData();
    #region Sort Order
    /// <summary>
    /// Each read toggles the stored direction and returns the new one: "" or "asc" become "desc",
    /// and "desc" becomes "asc". Only GvVideo_Sorting reads it; the other handlers read ViewState
    /// directly to keep the direction unchanged.
    /// </summary>
    public String sortOrder
    {
        set
        {
            this.ViewState["sortOrder"] = value;
        }
        get
        {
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

        // Requests without an Admin session entry are sent to login; the one-argument Redirect
        // ends the response there.
        if (Session["Admin"] == null)
        {
            Response.Redirect("/LordeRex/login");
        }


        // One-time message set by another page, shown now and removed from Session.
        lblMsg.Text = Convert.ToString(Session["msg"]);

        Session["msg"] = null;
        // Sort state is seeded and the grid bound only on the first request; postbacks rebind from
        // the handler that fired.
        if (!IsPostBack)
        {

            this.ViewState["sortOrder"] = "";
            this.ViewState["sortExp"] = "";
            //Bind Grid For Video
            BindVideoGrid("", "");
        }

        // The action button posts back only if the client check returns true.
        btnAction.Attributes.Add("OnClick", "return pagestatuscheck();");
    }
    protected void btnSearch_Click(object sender, EventArgs e)
    {
        ObjVideoData.UpdatedBy = txtSerachData.Text;
        BindVideoGrid("", "");
    }


    /// <summary>
    /// BindVideoGrid reads DdTeamType again itself. Changing the filter binds unsorted, though
    /// ViewState keeps the old sort for later rebinds.
    /// </summary>
    protected void DdTeamType_SelectedIndexChanged(object sender, EventArgs e)
    {

        ObjVideoData.VideoName = DdTeamType.SelectedValue;

        BindVideoGrid("", "");
    }

    /// <summary>
    /// sortExp names a column and sortDir gives "asc" or "desc". An empty sortExp leaves the
    /// component's order. For example, "VideoName" with "asc" sorts by "VideoName asc".
    /// </summary>
    private void BindVideoGrid(string sortExp, string sortDir)
    {
        ObjVideoData.VideoName = DdTeamType.SelectedValue;
        ObjVideoData.UpdatedBy = txtSerachData.Text;

        ObjVideoData.SelectAllVideo(GvVideo);

        // Zero rendered rows means the filter matched nothing, so the grid and both panels are
        // hidden and the count label emptied.
        if (GvVideo.Rows.Count == 0)
        {
            GvVideo.Visible = false;
            lblError.Text = "Record Not Found";
            lblTotalNoOFStore.Text = "";
            PnlTotalData.Visible = false;
            PnlAction.Visible = false;
        }
        else
        {
            // Depends on the component having set a DataTable as DataSource; another type makes
            // this cast throw.
            System.Data.DataTable dataTable = (System.Data.DataTable)GvVideo.DataSource;

            DataView dataView = dataTable.DefaultView;
            if (sortExp != string.Empty)
            {
                dataView.Sort = string.Format("{0} {1}", sortExp, sortDir);
            }

            GvVideo.DataSource = dataView;
            GvVideo.DataBind();

            GvVideo.Visible = true;
            lblError.Text = "";

            PnlTotalData.Visible = true;
            PnlAction.Visible = true;

            #region COUNT TOTAL DATA

            // The filters are applied after DataBind, so the grid is unaffected. Each ToTable copy
            // counts one group, while dataTable.Rows.Count stays the full total.
            dataView.RowFilter = "ActiveStatus=1";
            System.Data.DataTable TotalActiveDataTable = dataView.ToTable();
            dataView.RowFilter = "ActiveStatus=0";
            System.Data.DataTable TotalInActiveDataTable = dataView.ToTable();

            // Audience counts: DisplayForUserOrPublic 1 is shown as public and 0 as user. For
            // example, 6 videos with 4 at 1 and 2 at 0 show Public 4 and User 2.
            dataView.RowFilter = "DisplayForUserOrPublic=1";
            System.Data.DataTable TotalPublicDataTable = dataView.ToTable();
            dataView.RowFilter = "DisplayForUserOrPublic=0";
            System.Data.DataTable TotalUserDataTable = dataView.ToTable();

            ltrTotalData.Text = dataTable.Rows.Count.ToString();
            ltrTotalActiveData.Text = TotalActiveDataTable.Rows.Count.ToString();
            ltrTotalInActiveData.Text = TotalInActiveDataTable.Rows.Count.ToString();

            ltrTotalUserData.Text = TotalUserDataTable.Rows.Count.ToString();
            ltrTotalPublicData.Text = TotalPublicDataTable.Rows.Count.ToString();
            lblTotalNoOFStore.Text = "Total no. of Video : " + dataTable.Rows.Count.ToString();
            #endregion
        }
    }

    #region Delete
    /// <summary>
    /// A return of 547 reports related records and skips the rebind. Other results count as deleted
    /// and rebind with the saved sort. An exception only sets lblError.
    /// </summary>
    private void DeleteRecord(int VideoID)
    {

        try
        {
            ObjVideoData.VideoID = VideoID;

            int Returns = ObjVideoData.DeletVideoByID();

            if (Returns == 547)
            {
                lblMsg.Text = "Related Record Exist";
            }
            else
            {
                lblMsg.Text = "Record Successfully Deleted";
                this.BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
            }
        }
        catch (Exception Ex)
        {
            lblError.Text = Ex.Message;
        }
    } 
    #endregion

    #region GridView
    /// <summary>
    /// Reads the direction from ViewState, not from sortOrder, so paging doesn't reverse the sort.
    /// </summary>
    protected void GvVideo_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        //Set the index of the new display page.
        GvVideo.PageIndex = e.NewPageIndex;

        //This will reassign the datasource to the GridView control and calls the DataBind method 
        //to refresh the GridView control with the new page of data.
        this.BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
    }

    /// <summary>
    /// Edit redirects with the ID in the query string. Delete converts CommandArgument to an int
    /// before entering DeleteRecord's try block.
    /// </summary>
    protected void GvVideo_RowCommand(object sender, GridViewCommandEventArgs e)
    {

        if (e.CommandName == "Edit")
        {
            Response.Redirect("/LordeRex/addupd-video?ID=" + Convert.ToString(e.CommandArgument));
        }
        else if (e.CommandName == "Delete")
        {
            int intVideoID = Convert.ToInt32(e.CommandArgument);
            DeleteRecord(intVideoID);
        }
    }

    /// <summary>
    /// Fires for the Delete command after RowCommand has deleted the row; it only refreshes the
    /// grid.
    /// </summary>
    protected void GvVideo_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
        this.BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());
    } 
    #endregion

    #region Buttons
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        Response.Redirect("/LordeRex/addupd-video");
    }
    
    /// <summary>
    /// Every click reverses the direction regardless of column, starting at "desc" after load. The
    /// column is saved after binding, for paging and bulk actions to reuse.
    /// </summary>
    protected void GvVideo_Sorting(object sender, GridViewSortEventArgs e)
    {
        this.BindVideoGrid(e.SortExpression, this.sortOrder);
        this.ViewState["sortExp"] = e.SortExpression;
    }

    /// <summary>
    /// The dropdown value picks the action word sent in VideoName, while the IDs chosen in the
    /// browser go in UpdatedBy. Only a return of 1 is treated as success and rebinds. A value
    /// matching no branch sends nothing and only resets the controls.
    /// </summary>
    protected void btnAction_Click(object sender, EventArgs e)
    {
        Int32 intReturn = 0;

        if (DDUpdateStatus.SelectedValue == "ActiveStatus=1")
        {
            ObjVideoData.VideoName = "Active";

            ObjVideoData.UpdatedBy = hdnIDData.Value;

            intReturn = ObjVideoData.UpdateStatusInBulkByAdmin();

            if (intReturn == 1)
            {
                BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

                lblMsg.Text = "Record Successfully Active";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
        }
        else if (DDUpdateStatus.SelectedValue == "ActiveStatus=0")
        {
            ObjVideoData.VideoName = "InActive";

            ObjVideoData.UpdatedBy = hdnIDData.Value;

            intReturn = ObjVideoData.UpdateStatusInBulkByAdmin();

            if (intReturn == 1)
            {
                BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
        }
        else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=1")
        {
            ObjVideoData.VideoName = "User";

            ObjVideoData.UpdatedBy = hdnIDData.Value;

            intReturn = ObjVideoData.UpdateStatusInBulkByAdmin();

            if (intReturn == 1)
            {
                BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

                lblMsg.Text = "Record Successfully User";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
        }
        else if (DDUpdateStatus.SelectedValue == "DisplayForUserOrPublic=0")
        {
            ObjVideoData.VideoName = "Public";

            ObjVideoData.UpdatedBy = hdnIDData.Value;

            intReturn = ObjVideoData.UpdateStatusInBulkByAdmin();

            if (intReturn == 1)
            {
                BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

                lblMsg.Text = "Record Successfully Public";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
        }
        else if (DDUpdateStatus.SelectedValue == "Delete")
        {

            // The Delete choice sends the same "InActive" word and message as the ActiveStatus=0
            // choice.
            ObjVideoData.VideoName = "InActive";

            ObjVideoData.UpdatedBy = hdnIDData.Value;

            intReturn = ObjVideoData.UpdateStatusInBulkByAdmin();

            if (intReturn == 1)
            {
                BindVideoGrid(this.ViewState["sortExp"].ToString(), this.ViewState["sortOrder"].ToString());

                lblMsg.Text = "Record Successfully InActive";
            }
            else
                lblError.Text = "Record Not Update, Please Try Again After Some Time";
        }

        // The IDs and the dropdown are reset after every action. The dropdown must contain an item
        // with value "0", or setting SelectedValue throws.
        hdnIDData.Value = "";
        DDUpdateStatus.SelectedValue = "0"; 
    }
    #endregion
}
}
