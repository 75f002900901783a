namespace CyleVio
{
    public partial class Gallery
    {
        protected global::System.Web.UI.WebControls.Repeater RptrGalleryCatgeory;
    }
}
