using System.Collections.Generic;
using System.Linq;
using CaldaLor.Model;
using System.Data.SqlClient;
using FangPage.Data;
using FangPage.WMS;
using FangPage.WMS.Model;

namespace CaldaLor
{
    //留言的业务对象，负责留言的查询
    public class GuestBookBll
    {
        //根据栏目id，查询num条留言，并排序
        public static List<GuestBookInfo> GetGuestBookList(int num, int sortid)
        {
            //查找栏目
            SortInfo parentsort = DbHelper.ExecuteModel<SortInfo>(sortid);
            // Child category ids come back as one string so a single IN filter covers the category
            // and its subcategories.
            string sortids = FangPage.WMS.Bll.SortBll.GetChildSorts(parentsort);

            //返回栏目下指定数量的留言列表
            List<SqlParam> param = new List<SqlParam>();
            param.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortids));
            // Only messages with status 1 are listed, so pending posts stay hidden here.
            param.Add(DbHelper.MakeAndWhere("status", 1));
            param.Add(DbHelper.MakeOrderBy("postdatetime", OrderBy.Desc));
            // num caps the row count; newest posts come first because of the order-by above.
            return DbHelper.ExecuteList<GuestBookInfo>(num, param.ToArray());
        }
    }
}
