// Stand-in for the Firebase client's child queries: a path below the database's root, read and
// written through the FirebaseClient stand-in's JSON file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Firebase.Database.Query
{
    public class ChildQuery
    {
        readonly FirebaseClient client;
        readonly string[] path;

        internal ChildQuery(FirebaseClient client, string[] path)
        {
            this.client = client;
            this.path = path;
        }

        public ChildQuery Child(string resourceName)
        {
            return new ChildQuery(client, path.Concat(new[] { resourceName }).ToArray());
        }

        public Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>()
        {
            IReadOnlyCollection<FirebaseObject<T>> children = client.Use(root =>
                Node(root, false)?.Properties()
                    .Select(p => new FirebaseObject<T>(p.Name, p.Value.ToObject<T>())).ToList()
                ?? new List<FirebaseObject<T>>(), false);
            return Task.FromResult(children);
        }

        public Task<FirebaseObject<T>> PostAsync<T>(T obj)
        {
            var key = Guid.NewGuid().ToString("N");
            client.Use(root => Node(root, true)[key] = JToken.FromObject(obj), true);
            return Task.FromResult(new FirebaseObject<T>(key, obj));
        }

        public Task PutAsync<T>(T obj)
        {
            client.Use(root => Node(root, true, 1)[path.Last()] = JToken.FromObject(obj), true);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The object at this path, less the last <paramref name="up"/> names; missing objects are
        /// created when <paramref name="create"/> is set, else null is returned.
        /// </summary>
        JObject Node(JObject root, bool create, int up = 0)
        {
            var node = root;
            foreach (var name in path.Take(path.Length - up))
            {
                if (!(node[name] is JObject child))
                {
                    if (!create)
                        return null;
                    node[name] = child = new JObject();
                }
                node = child;
            }
            return node;
        }
    }
}
