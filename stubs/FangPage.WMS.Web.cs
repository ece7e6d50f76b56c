// 替代宿主 CMS 的登录页基类：登录不在此重建，每个请求都视为已登录。
namespace FangPage.WMS.Web
{
    public abstract class LoginController : BaseController
    {
    }
}
