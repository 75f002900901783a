namespace CyleVio.LordeRex
{
    public partial class ManageSubscribe
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected Header Header1;
        protected HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.Button btnDownload;
        protected global::System.Web.UI.WebControls.GridView GvSubscription;
        protected global::System.Web.UI.WebControls.Label lblTotalNoOFRow;
        protected Footer Footer1;
    }
}
