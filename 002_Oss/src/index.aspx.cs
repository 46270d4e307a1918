/*
 * Page whose load handler does nothing; it only exposes two hidden input fields to its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace Oss
{
    public class index : System.Web.UI.Page
    {
        protected HtmlInputHidden photo_name;
        protected HtmlInputHidden focus_photo;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
