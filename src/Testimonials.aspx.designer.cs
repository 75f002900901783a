namespace CyleVio
{
    public partial class Testimonials
    {
        protected System.Web.UI.HtmlControls.HtmlGenericControl PnlTestinomial;
        protected System.Web.UI.WebControls.Repeater RptrTestinomial;
    }
}
