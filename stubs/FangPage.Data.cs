// 替代 FangPage.Data：只含 src/ 调用的成员，经 Mono.Data.Sqlite 读写 |DataDirectory|guestbook.db。
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FangPage.MVC;
using Mono.Data.Sqlite;

namespace FangPage.Data
{
    //表名为 {prefix}_{类名}
    public class ModelPrefixAttribute : Attribute
    {
        internal string prefix;
        public ModelPrefixAttribute(string prefix) { this.prefix = prefix; }
    }

    public class PrimaryKeyAttribute : Attribute
    {
        public PrimaryKeyAttribute(bool value) { }
    }

    public class IdentityAttribute : Attribute
    {
        public IdentityAttribute(bool value) { }
    }

    public enum WhereType { In }

    public enum OrderBy { Desc }

    //查询条件，values 为 null 时是排序
    public class SqlParam
    {
        internal string sql;
        internal object[] values;
    }

    public class DbUtils
    {
        public static DateTime GetDateTime()
        {
            return DateTime.Now;
        }
    }

    public class DbHelper
    {
        public static SqlParam MakeAndWhere(string name, object value)
        {
            return new SqlParam { sql = "[" + name + "]={0}", values = new[] { value } };
        }

        public static SqlParam MakeAndWhere(string name, WhereType wheretype, string ids)
        {
            return new SqlParam { sql = "[" + name + "] IN ({0})", values = Split(ids) };
        }

        public static SqlParam MakeOrderBy(string name, OrderBy orderby)
        {
            return new SqlParam { sql = "[" + name + "] DESC" };
        }

        //没有该记录时返回 id 为 0 的新对象
        public static T ExecuteModel<T>(int id) where T : new()
        {
            List<T> list = ExecuteList<T>(1, MakeAndWhere(Key(typeof(T)).Name, id));
            return list.Count > 0 ? list[0] : new T();
        }

        public static int ExecuteInsert<T>(T model)
        {
            PropertyInfo[] props = typeof(T).GetProperties().Where(p => !p.IsDefined(typeof(IdentityAttribute))).ToArray();
            return Convert.ToInt32(Execute(c => c.ExecuteScalar(), c => "INSERT INTO " + Table(typeof(T)) + " ([" + string.Join("],[", props.Select(p => p.Name))
                + "]) VALUES (" + Params(c, props.Select(p => p.GetValue(model)).ToArray()) + ");SELECT last_insert_rowid()"));
        }

        public static int ExecuteUpdate<T>(T model)
        {
            PropertyInfo key = Key(typeof(T));
            return Execute(c => c.ExecuteNonQuery(), c => "UPDATE " + Table(typeof(T)) + " SET "
                + string.Join(",", typeof(T).GetProperties().Where(p => p != key).Select(p => "[" + p.Name + "]=" + Params(c, p.GetValue(model))))
                + " WHERE [" + key.Name + "]=" + Params(c, key.GetValue(model)));
        }

        //ids 为逗号分隔的主键
        public static int ExecuteDelete<T>(string ids)
        {
            return Execute(c => c.ExecuteNonQuery(), c => "DELETE FROM " + Table(typeof(T)) + " WHERE [" + Key(typeof(T)).Name + "] IN (" + Params(c, Split(ids)) + ")");
        }

        //填写 pager 的总数，返回 pager 所指的一页
        public static List<T> ExecuteList<T>(Pager pager, params SqlParam[] sqlparams) where T : new()
        {
            pager.total = Convert.ToInt32(Execute(c => c.ExecuteScalar(), c => "SELECT COUNT(*) FROM " + Table(typeof(T)) + Where(c, sqlparams)));
            return Select<T>(sqlparams, pager.pagesize, (pager.pageindex - 1) * pager.pagesize);
        }

        public static List<T> ExecuteList<T>(int num, params SqlParam[] sqlparams) where T : new()
        {
            return Select<T>(sqlparams, num, 0);
        }

        static List<T> Select<T>(SqlParam[] sqlparams, int limit, int offset) where T : new()
        {
            return Execute(c =>
            {
                List<T> list = new List<T>();
                using (SqliteDataReader reader = c.ExecuteReader())
                    while (reader.Read())
                    {
                        T model = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            PropertyInfo p = typeof(T).GetProperty(reader.GetName(i));
                            p.SetValue(model, Convert.ChangeType(reader.GetValue(i), p.PropertyType));
                        }
                        list.Add(model);
                    }
                return list;
            }, c => "SELECT * FROM " + Table(typeof(T)) + Where(c, sqlparams) + " LIMIT " + Params(c, limit) + " OFFSET " + Params(c, offset));
        }

        static string Where(SqliteCommand cmd, SqlParam[] sqlparams)
        {
            string where = string.Join(" AND ", sqlparams.Where(p => p.values != null).Select(p => string.Format(p.sql, Params(cmd, p.values))));
            string order = string.Join(",", sqlparams.Where(p => p.values == null).Select(p => p.sql));
            return (where == "" ? "" : " WHERE " + where) + (order == "" ? "" : " ORDER BY " + order);
        }

        //每个值一个参数
        static string Params(SqliteCommand cmd, params object[] values)
        {
            return string.Join(",", values.Select(v =>
            {
                string name = "@p" + cmd.Parameters.Count;
                cmd.Parameters.AddWithValue(name, v);
                return name;
            }));
        }

        static object[] Split(string ids)
        {
            return ids.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => (object)s.Trim()).ToArray();
        }

        static R Execute<R>(Func<SqliteCommand, R> run, Func<SqliteCommand, string> sql)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=|DataDirectory|guestbook.db"))
            using (SqliteCommand cmd = conn.CreateCommand())
            {
                conn.Open();
                cmd.CommandText = sql(cmd);
                return run(cmd);
            }
        }

        static string Table(Type type)
        {
            return type.GetCustomAttribute<ModelPrefixAttribute>().prefix + "_" + type.Name;
        }

        static PropertyInfo Key(Type type)
        {
            return type.GetProperties().First(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
        }
    }
}
