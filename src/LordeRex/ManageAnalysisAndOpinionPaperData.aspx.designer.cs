namespace CyleVio.LordeRex
{
    public partial class ManageAnalysisAndOpinionPaperData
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
        protected global::System.Web.UI.WebControls.Literal ltrDisplayOnHomeData;
        protected global::System.Web.UI.WebControls.Literal ltrTotalPublicData;
        protected global::System.Web.UI.WebControls.Literal ltrTotalUserData;
        protected global::System.Web.UI.WebControls.DropDownList DdTeamType;
        protected global::System.Web.UI.WebControls.DropDownList DdAnalysisAndOpinionPaperCategory;
        protected global::System.Web.UI.WebControls.TextBox txtSerachData;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView GvAnalysisAndOpinionPaperData;
        protected global::System.Web.UI.WebControls.Label lblTotalNoOFStore;
        protected global::System.Web.UI.WebControls.DropDownList DDUpdateStatus;
        protected global::System.Web.UI.WebControls.Button btnAction;
        protected Footer Footer1;
        protected global::System.Web.UI.WebControls.HiddenField hdnIDData;
    }
}
