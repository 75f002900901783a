namespace CyleVio.LordeRex
{
    public partial class ManageAnalysisAndOpinionPaperCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlTotalData;
        protected global::System.Web.UI.WebControls.Literal ltrTotalData;
        protected global::System.Web.UI.WebControls.Literal ltrTotalActiveData;
        protected global::System.Web.UI.WebControls.Literal ltrTotalInActiveData;
        protected global::System.Web.UI.WebControls.DropDownList DdTeamType;
        protected global::System.Web.UI.WebControls.TextBox txtSerachData;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.Button btnUpdateOrder;
        protected global::System.Web.UI.WebControls.GridView GvAnalysisAndOpinionPaperCategory;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlAction;
        protected global::System.Web.UI.WebControls.Label lblTotalNoOFStore;
        protected global::System.Web.UI.WebControls.Button btnDelete;
        protected global::System.Web.UI.WebControls.Button btnInActive;
        protected global::System.Web.UI.WebControls.Button btnActive;
        protected Footer Footer1;
        protected global::System.Web.UI.WebControls.HiddenField hdnIDData;
    }
}
