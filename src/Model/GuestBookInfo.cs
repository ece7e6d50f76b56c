using System;
using FangPage.Data;

namespace CaldaLor.Model
{
    /// <summary>
    /// The GB prefix ties this model to its table naming in FangPage.Data.
    /// </summary>
    [ModelPrefix("GB")]
    public class GuestBookInfo
    {

        int m_id;
        int m_sortid;
        /// <summary>
        /// Text fields start empty rather than null, so an unset field reads as an empty string.
        /// </summary>
        string m_name = string.Empty;
        string m_sex = string.Empty;
        string m_idcard = string.Empty;
        string m_phone = string.Empty;
        string m_email = string.Empty;
        string m_company = string.Empty;
        string m_title = string.Empty;
        string m_content = string.Empty;
        /// <summary>
        /// Both timestamps default to the current database time when the object is created, even
        /// before a post or reply exists.
        /// </summary>
        DateTime m_postdatetime = DbUtils.GetDateTime();
        string m_reply = string.Empty;
        DateTime m_replydatetime = DbUtils.GetDateTime();
        /// <summary>
        /// Status 0 is set on new posts and the public list shows only status 1, so approval means
        /// setting it to 1.
        /// </summary>
        int m_status;

        /// <summary>
        /// The id is an identity key assigned by the database; insert returns it and update and
        /// delete match on it.
        /// </summary>
        [PrimaryKey(true)]
        [Identity(true)]
        public int id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public int sortid
        {
            get { return m_sortid; }
            set { m_sortid = value; }
        }

        public string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public string sex
        {
            get { return m_sex; }
            set { m_sex = value; }
        }

        public string idcard
        {
            get { return m_idcard; }
            set { m_idcard = value; }
        }

        public string phone
        {
            get { return m_phone; }
            set { m_phone = value; }
        }

        public string email
        {
            get { return m_email; }
            set { m_email = value; }
        }

        public string company
        {
            get { return m_company; }
            set { m_company = value; }
        }

        public string title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string content
        {
            get { return m_content; }
            set { m_content = value; }
        }

        public DateTime postdatetime
        {
            get { return m_postdatetime; }
            set { m_postdatetime = value; }
        }

        public string reply
        {
            get { return m_reply; }
            set { m_reply = value; }
        }

        public DateTime replydatetime
        {
            get { return m_replydatetime; }
            set { m_replydatetime = value; }
        }

        public int status
        {
            get { return m_status; }
            set { m_status = value; }
        }

    }
}
