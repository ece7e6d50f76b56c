// 替代宿主 CMS 的栏目模型，表 WMS_SortInfo（stubs/wms.sql）。
using FangPage.Data;

namespace FangPage.WMS.Model
{
    [ModelPrefix("WMS")]
    public class SortInfo
    {
        int m_id;
        int m_parentid;
        string m_name = string.Empty;

        [PrimaryKey(true)]
        [Identity(true)]
        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public int parentid
        {
            get { return m_parentid; }
            set { m_parentid = value; }
        }

        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }
    }
}
