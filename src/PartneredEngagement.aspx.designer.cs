namespace CyleVio
{
    public partial class PartneredEngagement
    {
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlClient;

        protected global::System.Web.UI.WebControls.Repeater RptrClient;

        protected global::System.Web.UI.WebControls.Repeater RptrClientData;
    }
}
