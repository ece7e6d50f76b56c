using System.Collections.Generic;
using System.Linq;
using FangPage.WMS;
using FangPage.WMS.Model;
using FangPage.Data;
using System.Data.SqlClient;
using CaldaLor.Model;
using FangPage.MVC;

namespace CaldaLor.Controller
{
    public class guestbooklist : BaseController
    {

        protected int sortid = FPRequest.GetInt("sortid");
        protected SortInfo sortinfo = new SortInfo();
        protected List<GuestBookInfo> _guestbooklist = new List<GuestBookInfo>();
        protected Pager pager = FPRequest.GetModel<Pager>();

        protected override void Controller()
        {
            sortinfo = FangPage.WMS.Bll.SortBll.GetSortInfo(sortid);
            //查询已审核的留言
            List<SqlParam> param = new List<SqlParam>();
            // The public page shows only approved messages (status 1).
            param.Add(DbHelper.MakeAndWhere("status", 1));
            // A sortid of 0 or below adds no category filter, so approved messages from every
            // category are listed.
            if (sortid > 0)
            {
                string sortids = FangPage.WMS.Bll.SortBll.GetChildSorts(sortinfo);
                param.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortids));
            }
            param.Add(DbHelper.MakeOrderBy("postdatetime", OrderBy.Desc));
            // The pager read from the request chooses which page of the newest-first list is
            // returned.
            _guestbooklist = DbHelper.ExecuteList<GuestBookInfo>(pager, param.ToArray());
        }
    }
}
