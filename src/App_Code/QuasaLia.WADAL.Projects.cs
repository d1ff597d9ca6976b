/*
 * Runs parameterized SQLite queries on the "WADB" connection string and maps result rows onto
 * plain classes by matching public field names to column names. Each subclass builds its SQL text
 * and passes values, which are bound by position as @p0, @p1 and so on. Callers get either the raw
 * DataSet or a mapped list of the first table, and single-record lookups take the first item or
 * null.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using Mono.Data.Sqlite;
using QuasaLia.WAModel.ViewModels;
using Model = QuasaLia.WAModel.Projects;

namespace QuasaLia.WADAL.Projects
{
    public abstract class SqliteDal
    {
        protected static DataSet Run(string sql, params object[] values)
        {
            var ds = new DataSet();
            var cmd = new SqliteCommand(sql, new SqliteConnection(ConfigurationManager.ConnectionStrings["WADB"].ConnectionString));
            for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
            new SqliteDataAdapter(cmd).Fill(ds);
            return ds;
        }

        /// <summary>
        /// Sets only public fields. Every field needs a same-named column, because IsNull throws
        /// for an absent name, and the lookup ignores case, so ProjectID fills ProjectId. A null
        /// column leaves the field's default, and a nullable field is converted to its underlying
        /// type, so int? gets int.
        /// </summary>
        protected static List<T> ToList<T>(DataSet ds) where T : new()
        {
            var list = new List<T>();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                var item = new T();
                foreach (var f in typeof(T).GetFields())
                    if (!row.IsNull(f.Name))
                        f.SetValue(item, Convert.ChangeType(row[f.Name], Nullable.GetUnderlyingType(f.FieldType) ?? f.FieldType));
                list.Add(item);
            }
            return list;
        }
    }

    public class Project : SqliteDal
    {
        public ProjectViewModel GetViewModel(int projectId)
        {
            // The UserID alias fills ProjectUserId; the result is null when no project matches.
            return ToList<ProjectViewModel>(Run("SELECT *, UserID ProjectUserId FROM Project WHERE ProjectID=@p0", projectId)).FirstOrDefault();
        }
    }

    public class ProjectUpdate : SqliteDal
    {
        public UpdateViewModel GetUpdateInfoById(int updateId)
        {
            // The LEFT JOIN keeps the update when the owner has no SysUser row, and UserPhoto then
            // stays null.
            return ToList<UpdateViewModel>(Run("SELECT u.*, p.UserID ProjectOwnerId, s.Photo UserPhoto FROM ProjectUpdate u JOIN Project p USING (ProjectID) LEFT JOIN SysUser s ON s.UserID=p.UserID WHERE UpdateID=@p0", updateId)).FirstOrDefault();
        }

        public DataSet GetUpdateIds(int projectId)
        {
            return Run("SELECT UpdateID FROM ProjectUpdate WHERE ProjectID=@p0 ORDER BY Sequence", projectId);
        }
    }

    public class UpdateComments : SqliteDal
    {
        /// <summary>
        /// strWhere is inserted as raw SQL into both queries so the count and the page share one
        /// filter; totalCount counts every match, while the table holds at most top newest rows.
        /// </summary>
        public DataTable GetTableList(int top, string strWhere, out int totalCount)
        {
            totalCount = Convert.ToInt32(Run("SELECT COUNT(*) FROM UpdateComments WHERE " + strWhere).Tables[0].Rows[0][0]);
            return Run("SELECT * FROM UpdateComments WHERE " + strWhere + " ORDER BY CreatedTime DESC LIMIT @p0", top).Tables[0];
        }

        public void Add(Model.UpdateComments model)
        {
            // Values fill the table's columns by position after a NULL first column, so this order
            // must match the table's column order.
            Run("INSERT INTO UpdateComments VALUES (NULL, @p0, @p1, @p2, @p3, @p4, @p5)",
                model.UpdateID, model.UserID, model.UserNickName, model.CommentContent, model.CreatedTime, model.IsProjectOwner);
        }
    }

    public class ProjectBack : SqliteDal
    {
        public DataSet GetList(string strWhere)
        {
            return Run("SELECT * FROM ProjectBack WHERE " + strWhere);
        }

        public List<Model.ProjectBack> GetModelList(string strWhere)
        {
            return ToList<Model.ProjectBack>(GetList(strWhere));
        }
    }
}
