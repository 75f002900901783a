namespace CyleVio.LordeRex
{
    public partial class Header
    {
        protected global::System.Web.UI.WebControls.Literal ltrHeaderMenu;
    }
}
