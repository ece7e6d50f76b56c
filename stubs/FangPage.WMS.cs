// 替代 FangPage.WMS：页面控制器的基类。
using System;
using System.Web.UI;

namespace FangPage.WMS
{
    public abstract class BaseController : Page
    {
        protected bool ispost;

        protected abstract void Controller();

        protected override void OnLoad(EventArgs e)
        {
            ispost = Request.HttpMethod == "POST";
            Controller();
            base.OnLoad(e);
        }

        //以提示信息代替页面输出
        protected void ShowErr(string msg)
        {
            Response.Write(msg);
            Response.End();
        }
    }
}
