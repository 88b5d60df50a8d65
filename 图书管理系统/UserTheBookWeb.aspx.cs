/*
 * Looks up the reader whose ID is typed into txt_broid when the query button is clicked, and shows
 * the name, the type, the summed fine and a grid of borrow rows. A grid row command redirects to
 * TheBookRegWed.aspx with the row's argument and the reader ID.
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
    public partial class UserTheBookWeb : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void bind()
        {
            BorTable bor = new BorTable();
            // Convert.ToInt32 throws a FormatException if the text box is empty or not a whole
            // number, so nothing below it runs.
            DataTable dtbor = bor.select("BorId='" + Convert.ToInt32(txt_broid.Text) + "'");

            // Name and type come from the first matching reader row; with no such row they show nothing.
            lab_broname.Text = dtbor.Rows.Count > 0 ? dtbor.Rows[0]["BorName"].ToString() : "";
            lab_Readers.Text = dtbor.Rows.Count > 0 ? dtbor.Rows[0]["BorTitle"].ToString() : "";
            
            float fine = 0;
            BorrowTable burr = new BorrowTable();

            DataTable dtbur = burr.select("BorId='" + Convert.ToInt32(txt_broid.Text) + "'");
            // The fine adds BorFine over all of the reader's borrow rows, returned or not; for
            // example, fines of 2 and 3 show as 5.
            for (int i = 0; i < dtbur.Rows.Count; i++)
            {
                fine += Convert.ToInt32(dtbur.Rows[i]["BorFine"].ToString());
            }
            // The grid gets only the rows whose AisoData is '未还书', which is a narrower set than
            // the one the fine is summed over.
            DataTable dt = burr.select("BorId='" + Convert.ToInt32(txt_broid.Text) + "'" + "and AisoData='未还书'");
            lab_fine.Text = fine.ToString();
            GridView1.DataSource = dt;
            GridView1.DataKeyNames = new string[] {"BookId" };
            GridView1.DataBind();
        }

        protected void btn_query_Click(object sender, EventArgs e)
        {
            ClientScript.RegisterStartupScript(this.GetType(), "click", "onClick()", true);
      
            bind();
        } 
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            string a = e.CommandArgument.ToString();
            // With a command argument of 12 and a text box holding ' 7 ', the query value becomes
            // 12|7.
            a = a + "|" + txt_broid.Text.Trim(); 
            Response.Redirect("TheBookRegWed.aspx?name=" + a);
        
        }
        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

            
        }
        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
           
        }

        protected void GridView1_SelectedIndexChanged1(object sender, EventArgs e)
        {

        }

        protected void GridView1_RowCommand1(object sender, GridViewCommandEventArgs e)
        {
            string a = e.CommandArgument.ToString();
            a = a + "|" + txt_broid.Text.Trim();
            Response.Redirect("TheBookRegWed.aspx?name=" + a);
        }
    }
}
