/*
 * Static access point to a single LiteDB file shared across the process. Each model type is stored
 * in a collection named after the type. Every operation takes the same lock, so database calls
 * from different threads run one at a time.
 */
using LiteDB;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

namespace ProveConnect.Core.Service
{
    internal static class DatabaseService
    {
        /// <summary>
        /// The folder sits at the root of the drive that holds the current working directory, so it
        /// moves with the drive the app is started from.
        /// </summary>
        public static readonly string BasePath = Path.Combine(Path.GetPathRoot(System.Environment.CurrentDirectory), "ProveConnect");
        /// <summary>
        /// CreateDirectory makes sure the folder exists before the database file is opened. The
        /// file is opened once during static initialization and stays open.
        /// </summary>
        private static readonly LiteDatabase Database = new LiteDatabase(Path.Combine(Directory.CreateDirectory(BasePath).FullName, "Prove.db"));
        private static readonly object _lock = new object();

        public static void Update<TModel>(TModel model) where TModel : IDatabaseModel
        {
            lock (_lock)
            {
                Database
                    .GetCollection<TModel>(typeof(TModel).Name)
                    .Update(model);
            }
        }

        public static IEnumerable<TModel> GetCollection<TModel>() where TModel : IDatabaseModel
        {
            lock (_lock)
            {
                // ToList reads all documents while the lock is held, so callers enumerate a list
                // and never touch the database outside the lock.
                return Database
                    .GetCollection<TModel>(typeof(TModel).Name)
                    .FindAll()
                    .ToList();
            }
        }

        public static void Insert<TModel>(TModel model) where TModel : IDatabaseModel
        {
            lock (_lock)
            {
                Database
                .GetCollection<TModel>(typeof(TModel).Name)
                .Insert(model);
            }
        }

        public static void Delete<TModel>(TModel model) where TModel : IDatabaseModel
        {
            lock (_lock)
            {
                // Removes every document whose Id matches the model's Id.
                Database
                .GetCollection<TModel>(typeof(TModel).Name)
                .DeleteMany(x => x.Id == model.Id);
            }
        }
    }
}
