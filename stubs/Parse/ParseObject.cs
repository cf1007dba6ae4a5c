// Stand-in for the Parse SDK's ParseObject and ParseQuery: a plain in-memory store (saved copies, queried by equal fields).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseObject
	{
		static Dictionary<string, ParseObject> store = new Dictionary<string, ParseObject>();
		static int nextId;
		Dictionary<string, object> data = new Dictionary<string, object>();

		public string ClassName { get; private set; }
		public string ObjectId { get; private set; }

		public ParseObject(string className) { ClassName = className; }

		public object this[string key] { get { return data[key]; } set { data[key] = value; } }

		public T Get<T>(string key)
		{
			object v = data[key];
			return v is T ? (T)v : (T)Convert.ChangeType(v, typeof(T));
		}

		public Task SaveAsync()
		{
			if (ObjectId == null) ObjectId = "obj" + (++nextId);
			store[ObjectId] = Copy();
			return Task.CompletedTask;
		}

		internal ParseObject Copy()
		{
			ParseObject o = new ParseObject(ClassName);
			o.ObjectId = ObjectId;
			o.data = new Dictionary<string, object>(data);
			return o;
		}

		internal bool Matches(string className, List<KeyValuePair<string, object>> where)
		{
			return ClassName == className && where.All(w => data.TryGetValue(w.Key, out object v) && Equals(v, w.Value));
		}

		internal static IEnumerable<ParseObject> Saved { get { return store.Values; } }

		public static ParseQuery<ParseObject> GetQuery(string className) { return new ParseQuery<ParseObject>(className); }
	}

	public class ParseQuery<T> where T : ParseObject
	{
		string className;
		List<KeyValuePair<string, object>> where = new List<KeyValuePair<string, object>>();

		public ParseQuery(string className) { this.className = className; }

		public ParseQuery<T> WhereEqualTo(string key, object value)
		{
			ParseQuery<T> q = new ParseQuery<T>(className);
			q.where.AddRange(where);
			q.where.Add(new KeyValuePair<string, object>(key, value));
			return q;
		}

		public Task<IEnumerable<T>> FindAsync()
		{
			IEnumerable<T> found = ParseObject.Saved.Where(o => o.Matches(className, where)).Select(o => (T)o.Copy()).ToList();
			return Task.FromResult(found);
		}
	}
}
