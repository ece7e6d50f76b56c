/*
 * Returns up to num guest book entries with status 1, newest first by post time, filed under any
 * sort id that SortBll.GetChildSorts derives from the given sort.
 */
using System.Collections.Generic;
using System.Web;
using CaldaLor.Model;
using FangPage.WMS;
using FangPage.WMS.Bll;
using FangPage.WMS.Model;
using FangPage.Data;

namespace CaldaLor
{
    public class GuestBook
    {
        public static List<GuestBookInfo> GetGuestBookList(int num, int sortid)
        {
            SortInfo sortinfo = DbHelper.ExecuteModel<SortInfo>(sortid);
            string sortids = SortBll.GetChildSorts(sortinfo);

            List<SqlParam> sqlparams = new List<SqlParam>();
            // The derived id string goes into an In filter, so a single query matches entries
            // under every listed sort.
            sqlparams.Add(DbHelper.MakeAndWhere("sortid", WhereType.In, sortids));
            sqlparams.Add(DbHelper.MakeAndWhere("status", 1));
            sqlparams.Add(DbHelper.MakeOrderBy("postdatetime", OrderBy.Desc));

            return DbHelper.ExecuteList<GuestBookInfo>(num, sqlparams.ToArray());
        }

    }
}
