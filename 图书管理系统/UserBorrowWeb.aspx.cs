/*
 * Shows every row that BorrowTable.select returns in GridView1 when the page is first requested,
 * and its two link buttons send the browser to UserTheBookWeb.aspx or BorrowBooksWeb.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Bll;
namespace 图书管理系统
{
    public partial class UserBorrowWeb : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request leaves postbacks to the grid's view state, so a
            // link click does not query the table again.
            if (!IsPostBack)
            {
                bind();
            }
        }
        public void bind()
        {
            BorrowTable bor = new BorrowTable();
            DataTable dt = bor.select("");
            GridView1.DataSource = dt;
            // BookId becomes each row's data key, which can be read later through
            // GridView1.DataKeys.
            GridView1.DataKeyNames = new string[] { "BookId" };
            GridView1.DataBind();
            

        }

        protected void Lin_Return_Click(object sender, EventArgs e)
        {
            Response.Redirect("UserTheBookWeb.aspx");
        }
        protected void Lin_Borr_Click(object sender, EventArgs e)
        {
            Response.Redirect("BorrowBooksWeb.aspx");
        }
        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
            
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
