namespace CyleVio.LordeRex
{
    public partial class HeaderRight
    {
        protected global::System.Web.UI.WebControls.Literal litMsgg;
    }
}
