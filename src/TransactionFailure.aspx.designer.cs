namespace CyleVio
{
    public partial class TransactionFailure
    {
        protected System.Web.UI.WebControls.Literal ltrMsgHeading;
        protected System.Web.UI.WebControls.Literal ltrMsg;
    }
}
