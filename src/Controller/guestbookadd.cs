using System.Text;
using CaldaLor.Model;
using FangPage.Data;
using FangPage.WMS;
using FangPage.WMS.Model;
using FangPage.MVC;
using FangPage.WMS.Web;

namespace CaldaLor.Controller
{
    public class guestbookadd : LoginController
    {

        protected int id = FPRequest.GetInt("id");
        protected int sortid = FPRequest.GetInt("sortid");
        protected SortInfo sortinfo = new SortInfo();
        protected GuestBookInfo guestbookinfo = new GuestBookInfo();

        protected override void Controller()
        {
            //根据id查询留言信息
            guestbookinfo = DbHelper.ExecuteModel<GuestBookInfo>(id);
            //如果留言不存在则提示不存在
            if (guestbookinfo.id == 0)
            {
                // ExecuteModel gives id 0 when no row matches, which is how a missing message is
                // detected.
                ShowErr("对不起，该信息已不存在。");
                return;
            }
            //得到留言栏目id
            sortid = guestbookinfo.sortid;
            sortinfo = FangPage.WMS.Bll.SortBll.GetSortInfo(sortid);
            //如果是编辑的时候则修改数据
            if (ispost)
            {
                guestbookinfo.reply = FPRequest.GetString("reply");
                guestbookinfo.replydatetime = DbUtils.GetDateTime();
                // The posted status replaces the stored one, so a form that omits it sets the
                // message back to status 0.
                guestbookinfo.status = FPRequest.GetInt("status");
                //更新修改过的留言信息
                DbHelper.ExecuteUpdate<GuestBookInfo>(guestbookinfo);
            }
        }
    }
}
