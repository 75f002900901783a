namespace CyleVio.LordeRex
{
    public partial class AddUpdJobCategory
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.TextBox txtJobPositions;
        protected global::System.Web.UI.WebControls.TextBox txtJobNoOfOpening;
        protected global::System.Web.UI.WebControls.TextBox txtJObLocation;
        protected global::System.Web.UI.WebControls.TextBox txtExperience;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea1;
        protected global::System.Web.UI.WebControls.TextBox txtDisplayOrder;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected Footer Footer1;
    }
}
