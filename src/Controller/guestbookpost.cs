using CaldaLor.Model;
using FangPage.WMS;
using FangPage.Data;
using FangPage.MVC;

namespace CaldaLor.Controller
{
    public class guestbookpost : BaseController
    {

        protected int sortid = FPRequest.GetInt("sortid");
        protected GuestBookInfo guestbookinfo = new GuestBookInfo();

        protected override void Controller()
        {
            if (ispost)
            {
                guestbookinfo = FPRequest.GetModel<GuestBookInfo>();
                // The category comes from the query string, not the form, so a posted sortid field
                // is overwritten.
                guestbookinfo.sortid = sortid;
                guestbookinfo.postdatetime = DbUtils.GetDateTime();
                guestbookinfo.reply = string.Empty;
                guestbookinfo.replydatetime = DbUtils.GetDateTime();
                // New messages always start at status 0 and stay off the public list until an
                // administrator sets them to 1.
                guestbookinfo.status = 0;
                guestbookinfo.id = DbHelper.ExecuteInsert<GuestBookInfo>(guestbookinfo);
            }
        }
    }
}
