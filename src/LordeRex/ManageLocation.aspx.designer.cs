namespace CyleVio.LordeRex
{
    public partial class ManageLocation
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.DropDownList DdCountry;
        protected global::System.Web.UI.WebControls.DropDownList DdState;
        protected global::System.Web.UI.WebControls.DropDownList DdCity;
        protected global::System.Web.UI.WebControls.TextBox txtSerachData;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Button btnAdd;
        protected global::System.Web.UI.WebControls.GridView GvLocation;
        protected global::System.Web.UI.WebControls.Label lblTotalNoOFRow;
        protected Footer Footer1;
    }
}
