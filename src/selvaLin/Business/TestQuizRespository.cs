/*
 * Maps quizzes to one SQLite table through a single path. Command opens a new connection, creates
 * the App_Data folder and the table before its first use, and binds each value to a positional @pN
 * name. Query and Execute dispose both the command and its connection. Guids are stored as text.
 * Fetch, Delete, GetPage and Save only compose SQL on top of these helpers.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using Mono.Data.Sqlite;

namespace selvaLin.Business
{
    // quizzes in SQLite (connection string "TestQuiz" in Web.config), the table made on first use
    public class TestQuizRespository
    {
        const string Columns = "ItemGuid, ModuleGuid, ModuleId, LevelQuiz, Question, Answer, Expression";

        /// <summary>
        /// Static, so it is shared by every instance. Once the first Command has run, later calls
        /// skip the directory and CREATE TABLE steps.
        /// </summary>
        static bool created;

        /// <summary>
        /// The caller owns the returned command and its already open connection, and must dispose
        /// both.
        /// </summary>
        SqliteCommand Command(string sql, params object[] values)
        {
            if (!created) Directory.CreateDirectory(HttpRuntime.AppDomainAppPath + "App_Data");
            SqliteConnection cn = new SqliteConnection(ConfigurationManager.ConnectionStrings["TestQuiz"].ConnectionString);
            cn.Open();
            if (!created) new SqliteCommand("CREATE TABLE IF NOT EXISTS TestQuiz (ItemGuid TEXT PRIMARY KEY, ModuleGuid TEXT, ModuleId INTEGER, LevelQuiz INTEGER, Question TEXT, Answer TEXT, Expression TEXT)", cn).ExecuteNonQuery();
            created = true;
            SqliteCommand cmd = new SqliteCommand(sql, cn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] is Guid ? values[i].ToString() : values[i]);
            return cmd;
        }

        List<TestQuizBUS> Query(string sql, params object[] values)
        {
            List<TestQuizBUS> lst = new List<TestQuizBUS>();
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    lst.Add(new TestQuizBUS
                    {
                        ItemGuid = new Guid(r.GetString(0)),
                        ModuleGuid = new Guid(r.GetString(1)),
                        ModuleId = r.GetInt32(2),
                        LevelQuiz = r.GetInt32(3),
                        Question = r.GetString(4),
                        Answer = r.GetString(5),
                        Expression = r.GetString(6)
                    });
            return lst;
        }

        void Execute(string sql, params object[] values)
        {
            using (SqliteCommand cmd = Command(sql, values))
            using (cmd.Connection)
                cmd.ExecuteNonQuery();
        }

        public TestQuizBUS Fetch(Guid itemGuid)
        {
            // Indexing [0] on an empty result means an unknown key throws
            // ArgumentOutOfRangeException rather than returning null.
            return Query("SELECT " + Columns + " FROM TestQuiz WHERE ItemGuid = @p0", itemGuid)[0];
        }

        public void Delete(Guid itemGuid)
        {
            Execute("DELETE FROM TestQuiz WHERE ItemGuid = @p0", itemGuid);
        }

        public List<TestQuizBUS> GetPage(int pageNumber, int pageSize, out int totalPages)
        {
            using (SqliteCommand cmd = Command("SELECT COUNT(*) FROM TestQuiz"))
            using (cmd.Connection)
                totalPages = Math.Max(1, (int)(((long)cmd.ExecuteScalar() + pageSize - 1) / pageSize));
            // Newest rows come first by rowid. pageNumber is 1-based, so page 2 of size 20 skips
            // 20 rows.
            return Query("SELECT " + Columns + " FROM TestQuiz ORDER BY rowid DESC LIMIT @p0 OFFSET @p1", pageSize, (pageNumber - 1) * pageSize);
        }

        // adds the quiz when its key is empty, else updates it
        public void Save(TestQuizBUS q)
        {
            // The new key is written back into q before the insert, so the caller can read it
            // afterwards. Null text fields are stored as empty strings.
            bool add = q.ItemGuid == Guid.Empty;
            if (add) q.ItemGuid = Guid.NewGuid();
            Execute(add ? "INSERT INTO TestQuiz (" + Columns + ") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)"
                : "UPDATE TestQuiz SET ModuleGuid = @p1, ModuleId = @p2, LevelQuiz = @p3, Question = @p4, Answer = @p5, Expression = @p6 WHERE ItemGuid = @p0",
                q.ItemGuid, q.ModuleGuid, q.ModuleId, q.LevelQuiz, q.Question ?? "", q.Answer ?? "", q.Expression ?? "");
        }
    }
}
