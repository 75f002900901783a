namespace CyleVio
{
    public partial class AboutUs
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlTestinomial;
        protected global::System.Web.UI.WebControls.Repeater RptrTestinomial;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlClient;
        protected global::System.Web.UI.WebControls.Repeater RptrClient;
        protected global::System.Web.UI.WebControls.Repeater RptrClientData;
    }
}
