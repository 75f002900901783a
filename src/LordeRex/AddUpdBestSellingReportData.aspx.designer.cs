namespace CyleVio.LordeRex
{
    public partial class AddUpdBestSellingReportData
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected Header Header1;

        protected HeaderRight HeaderRight1;

        protected System.Web.UI.WebControls.Label lblMsg;

        protected System.Web.UI.WebControls.Label lblError;

        protected System.Web.UI.WebControls.DropDownList DdBestSellingReportCategory;

        protected System.Web.UI.WebControls.TextBox txtBestSellingReportTitle;

        protected System.Web.UI.WebControls.TextBox txtTitleURL;

        protected System.Web.UI.HtmlControls.HtmlInputFile ThumbImg1;

        protected System.Web.UI.WebControls.Image Image1;

        protected System.Web.UI.HtmlControls.HtmlInputFile LargeImg1;

        protected System.Web.UI.WebControls.Image Image2;

        protected System.Web.UI.HtmlControls.HtmlInputFile Dodument;

        protected System.Web.UI.WebControls.Label lblDoc;

        protected System.Web.UI.HtmlControls.HtmlGenericControl PnlImage10;

        protected System.Web.UI.WebControls.Literal ltrDodumentView;

        protected System.Web.UI.WebControls.HiddenField hndImage10;

        protected System.Web.UI.HtmlControls.HtmlInputFile Dodument1;

        protected System.Web.UI.WebControls.Label lblDoc1;

        protected System.Web.UI.HtmlControls.HtmlGenericControl PnlImage101;

        protected System.Web.UI.WebControls.Literal ltrDodumentView1;

        protected System.Web.UI.WebControls.HiddenField hndImage101;

        protected System.Web.UI.HtmlControls.HtmlInputFile Dodument2;

        protected System.Web.UI.WebControls.Label lblDoc2;

        protected System.Web.UI.HtmlControls.HtmlGenericControl PnlImage102;

        protected System.Web.UI.WebControls.Literal ltrDodumentView2;

        protected System.Web.UI.WebControls.HiddenField hndImage102;

        protected System.Web.UI.WebControls.TextBox txtBestSellingReportPrice;

        protected System.Web.UI.WebControls.TextBox txtBestSellingReportPriceForMember;

        protected System.Web.UI.WebControls.TextBox txtBestSellingReportSmallDesc;

        protected System.Web.UI.HtmlControls.HtmlTextArea textarea1;

        protected System.Web.UI.WebControls.TextBox txtMetaTitle;

        protected System.Web.UI.WebControls.TextBox txtMetaKeywords;

        protected System.Web.UI.WebControls.TextBox txtMetaDescriptions;

        protected System.Web.UI.WebControls.TextBox txtMetaSchema;

        protected System.Web.UI.WebControls.CheckBox chkStatus;

        protected System.Web.UI.WebControls.CheckBox chkDisplayOnHome;

        protected System.Web.UI.WebControls.CheckBox chkDisplayForUserOrPublic;

        protected System.Web.UI.WebControls.Button btnSave;

        protected System.Web.UI.WebControls.Button btnBack;

        protected Footer Footer1;
    }
}
