// 替代宿主 CMS 的栏目业务类。
using FangPage.Data;
using FangPage.WMS.Model;

namespace FangPage.WMS.Bll
{
    public class SortBll
    {
        public static SortInfo GetSortInfo(int sortid)
        {
            return DbHelper.ExecuteModel<SortInfo>(sortid);
        }

        //栏目及其所有子栏目的id，逗号分隔；不存在的栏目没有id
        public static string GetChildSorts(SortInfo sortinfo)
        {
            if (sortinfo.id == 0) return string.Empty;
            string sortids = sortinfo.id.ToString();
            foreach (SortInfo child in DbHelper.ExecuteList<SortInfo>(int.MaxValue, DbHelper.MakeAndWhere("parentid", sortinfo.id)))
                sortids += "," + GetChildSorts(child);
            return sortids;
        }
    }
}
