namespace CyleVio
{
    public partial class SomethingWentWrong
    {
        protected System.Web.UI.WebControls.Literal ltrMsg;
    }
}
