/*
 * Page with no server-side behaviour; its load handler is empty, so only its markup renders.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Component;

namespace CyleVio
{
    public class Networking : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
