/*
 * Code-behind for the right-hand header control. Its load handler is empty, so litMsgg is never
 * set here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Component;

namespace CyleVio.LordeRex
{
    public partial class HeaderRight : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
           

        }
       
    }
}
