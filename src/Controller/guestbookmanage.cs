using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CaldaLor.Model;
using FangPage.Data;
using FangPage.WMS;
using FangPage.WMS.Model;
using FangPage.WMS.Web;
using FangPage.MVC;

namespace CaldaLor.Controller
{
    public class guestbookmanage : LoginController
    {

        protected int sortid = FPRequest.GetInt("sortid");
        protected SortInfo sortinfo = new SortInfo();
        protected List<GuestBookInfo> guestbooklist = new List<GuestBookInfo>();
        protected Pager pager = FPRequest.GetModel<Pager>();

        protected override void Controller()
        {
            sortinfo = FangPage.WMS.Bll.SortBll.GetSortInfo(sortid);
            // A missing category gives id 0; stopping here keeps the list and the delete from
            // running without one.
            if (sortinfo.id == 0)
            {
                ShowErr("该栏目已不存在。");
                return;
            }
            //批量删除指定id的留言
            if (ispost)
            {
                string chkid = FPRequest.GetString("chkid");
                // The pattern admits only comma-separated integers, for example "3, 17,42", so the
                // id list handed to the delete holds nothing but numbers.
                if (!string.IsNullOrEmpty(chkid) && Regex.IsMatch(chkid, @"^\s*\d+\s*(,\s*\d+\s*)*$"))
                {
                    DbHelper.ExecuteDelete<GuestBookInfo>(chkid);
                }
                // Redirecting after the post means a browser refresh does not send the delete
                // again.
                Response.Redirect("guestbookmanage.aspx?sortid=" + sortid);
            }
            //生成留言相关信息
            List<SqlParam> param = new List<SqlParam>();
            // This list does not filter on status, so pending and approved messages both show for
            // review.
            if (sortid > 0)
            {
                string sortids = FangPage.WMS.Bll.SortBll.GetChildSorts(sortinfo);
                param.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortids));
            }
            param.Add(DbHelper.MakeOrderBy("postdatetime", OrderBy.Desc));
            this.guestbooklist = DbHelper.ExecuteList<GuestBookInfo>(pager, param.ToArray());
        }
    }
}
