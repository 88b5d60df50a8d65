namespace 图书管理系统
{
    public partial class UserBorrowWeb
    {
        protected global::System.Web.UI.WebControls.LinkButton Lin_Borr;
        protected global::System.Web.UI.WebControls.LinkButton Lin_Return;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
