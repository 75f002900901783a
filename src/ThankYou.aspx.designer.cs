namespace CyleVio
{
    public partial class ThankYou
    {
        protected System.Web.UI.WebControls.Literal ltrMsg;
    }
}
