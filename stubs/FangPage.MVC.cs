// 替代 FangPage.MVC：读取当前请求的参数，以及分页信息。
using System;
using System.Web;

namespace FangPage.MVC
{
    public class FPRequest
    {
        public static int GetInt(string name)
        {
            int value;
            int.TryParse(HttpContext.Current.Request[name], out value);
            return value;
        }

        public static string GetString(string name)
        {
            return HttpContext.Current.Request[name] ?? string.Empty;
        }

        //按属性名从请求中取值，缺少或无法转换的保留默认值
        public static T GetModel<T>() where T : new()
        {
            T model = new T();
            foreach (var p in typeof(T).GetProperties())
            {
                string value = HttpContext.Current.Request[p.Name];
                try
                {
                    if (value != null && p.CanWrite) p.SetValue(model, Convert.ChangeType(value, p.PropertyType));
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            return model;
        }
    }

    public class Pager
    {
        int m_pageindex = 1;
        int m_pagesize = 20;
        int m_total;

        public int pageindex
        {
            get { return m_pageindex; }
            set { m_pageindex = value; }
        }

        public int pagesize
        {
            get { return m_pagesize; }
            set { m_pagesize = value; }
        }

        public int total
        {
            get { return m_total; }
            set { m_total = value; }
        }
    }
}
