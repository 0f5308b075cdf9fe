using System;
using System.Data.SQLite;
using System.IO;
using Xunit;

// The tests share one |DataDirectory|, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjectManagement.Tests
{
    /// <summary>
    /// Gives each test a new SQLite database made from the shipped schema.
    /// </summary>
    public abstract class Database
    {
        protected Database()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ProjectManagement.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            using (var connection = new SQLiteConnection("data source=" + Path.Combine(folder, "ProjectManagement.sqlite")))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProjectManagement.sql"));
                command.ExecuteNonQuery();
            }
        }
    }
}
