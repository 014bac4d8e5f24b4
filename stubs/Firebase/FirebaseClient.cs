// Stand-in for the Firebase realtime-database client (not served here; the online database cannot
// be reached). It keeps the database as one JSON file, named after the URL's host, in the user's
// local application-data folder, so records persist between runs in the order they were added.
using System;
using System.IO;
using Firebase.Database.Query;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public class FirebaseClient
    {
        static readonly object locker = new object();
        readonly string file;

        public FirebaseClient(string baseUrl)
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create);
            file = Path.Combine(folder, new Uri(baseUrl).Host + ".json");
        }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(this, new[] { resourceName });
        }

        /// <summary>
        /// Reads the whole database, lets the change act on it and writes it back when it says so.
        /// </summary>
        internal T Use<T>(Func<JObject, T> change, bool write)
        {
            lock (locker)
            {
                var root = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
                var result = change(root);
                if (write)
                    File.WriteAllText(file, root.ToString());
                return result;
            }
        }
    }

    public class FirebaseObject<T>
    {
        public FirebaseObject(string key, T obj)
        {
            Key = key;
            Object = obj;
        }

        public string Key { get; }
        public T Object { get; }
    }
}
