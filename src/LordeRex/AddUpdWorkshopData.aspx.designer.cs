namespace CyleVio.LordeRex
{
    public partial class AddUpdWorkshopData
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::CyleVio.LordeRex.Header Header1;
        protected global::CyleVio.LordeRex.HeaderRight HeaderRight1;
        protected global::System.Web.UI.WebControls.Label lblMsg;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.DropDownList DdWorkshopCategory;
        protected global::System.Web.UI.WebControls.TextBox txtWorkshopTitle;
        protected global::System.Web.UI.WebControls.TextBox txtTitleURL;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile ThumbImg1;
        protected global::System.Web.UI.WebControls.Image Image1;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile LargeImg1;
        protected global::System.Web.UI.WebControls.Image Image2;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile Dodument;
        protected global::System.Web.UI.WebControls.Label lblDoc;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlImage10;
        protected global::System.Web.UI.WebControls.Literal ltrDodumentView;
        protected global::System.Web.UI.WebControls.HiddenField hndImage10;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile Dodument1;
        protected global::System.Web.UI.WebControls.Label lblDoc1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl PnlImage101;
        protected global::System.Web.UI.WebControls.Literal ltrDodumentView1;
        protected global::System.Web.UI.WebControls.HiddenField hndImage101;
        protected global::System.Web.UI.WebControls.TextBox txtWorkshopPrice;
        protected global::System.Web.UI.WebControls.TextBox txtWorkshopPriceForMember;
        protected global::System.Web.UI.WebControls.TextBox txtThirdPartyLink;
        protected global::System.Web.UI.WebControls.TextBox txtWorkshopSmallDesc;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea1;
        protected global::System.Web.UI.WebControls.TextBox txtMetaTitle;
        protected global::System.Web.UI.WebControls.TextBox txtMetaKeywords;
        protected global::System.Web.UI.WebControls.TextBox txtMetaDescriptions;
        protected global::System.Web.UI.WebControls.TextBox txtMetaSchema;
        protected global::System.Web.UI.WebControls.CheckBox chkStatus;
        protected global::System.Web.UI.WebControls.CheckBox chkDisplayForUserOrPublic;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnBack;
        protected global::CyleVio.LordeRex.Footer Footer1;
    }
}
