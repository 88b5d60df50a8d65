namespace 图书管理系统
{
    public partial class UserTheBookWeb
    {
        protected global::System.Web.UI.WebControls.TextBox txt_broid;
        protected global::System.Web.UI.WebControls.Button btn_query;
        protected global::System.Web.UI.WebControls.Label lab_broname;
        protected global::System.Web.UI.WebControls.Label lab_Readers;
        protected global::System.Web.UI.WebControls.Label lab_fine;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
