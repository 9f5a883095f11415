// Stand-in for DevExpress XPO, written from its callers: a Session over one XML file (see README).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DevExpress.Xpo
{
    public class Session
    {
        private readonly string path;
        internal readonly List<XPObject> Objects = new List<XPObject>();

        public Session(string path)
        {
            this.path = path;
            if (!File.Exists(path))
                return;
            List<XElement> elements;
            using (Stream stream = File.OpenRead(path))
                elements = XElement.Load(stream).Elements().ToList();
            foreach (XElement element in elements)
                Activator.CreateInstance(FindType(element.Name.LocalName), this);
            for (int i = 0; i < elements.Count; i++)
                foreach (PropertyInfo property in Objects[i].GetType().GetProperties())
                {
                    string value = (string)elements[i].Attribute(property.Name);
                    if (value != null && property.CanWrite)
                        property.SetValue(Objects[i], Convert.ChangeType(value, property.PropertyType), null);
                    else if (value != null)
                        foreach (string oid in value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                            ((IList)property.GetValue(Objects[i], null)).Add(Objects[elements.FindIndex(e => (string)e.Attribute("Oid") == oid)]);
                }
        }

        internal static Type FindType(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
                if (!assembly.IsDynamic && (assembly == typeof(XPObject).Assembly || assembly.GetReferencedAssemblies().Any(a => a.Name == "DevExpress")))
                    foreach (Type type in assembly.GetTypes())
                        if (type.Name == name && typeof(XPObject).IsAssignableFrom(type))
                            return type;
            return null;
        }

        /// <summary>
        /// The criteria argument is ignored: this gives the first loaded object of type T, or
        /// default if there is none. XPO filters by the criteria.
        /// </summary>
        public T FindObject<T>(object criteria) => Objects.OfType<T>().FirstOrDefault();
        public bool IsNewObject(object obj) => ((XPObject)obj).Oid < 0;

        public void CommitChanges()
        {
            int oid = Objects.Select(o => o.Oid).Concat(new[] { 0 }).Max();
            XElement root = new XElement("Objects");
            foreach (XPObject obj in Objects)
            {
                // New objects get numbers above the highest Oid. For example, with Oids 3 and 5
                // and two new objects, the new ones get 6 and 7. XPO takes these keys from the
                // database instead.
                if (obj.Oid < 0)
                    obj.Oid = ++oid;
                XElement element = new XElement(obj.GetType().Name);
                foreach (PropertyInfo property in obj.GetType().GetProperties())
                {
                    object value = property.GetValue(obj, null);
                    if (value is IList)
                        element.SetAttributeValue(property.Name, string.Join(" ", ((IList)value).Cast<XPObject>().Select(o => o.Oid)));
                    else if (property.CanWrite)
                        element.SetAttributeValue(property.Name, value);
                }
                root.Add(element);
            }
            root.Save(path);
        }
    }

    public class XPObject
    {
        private readonly Dictionary<string, IList> collections = new Dictionary<string, IList>();

        public XPObject(Session session)
        {
            Session = session;
            session.Objects.Add(this);
        }

        public int Oid { get; internal set; } = -1;
        [Browsable(false)]
        public Session Session { get; }

        protected XPCollection<T> GetCollection<T>(string propertyName)
        {
            if (!collections.ContainsKey(propertyName))
                collections[propertyName] = new XPCollection<T>(Session);
            return (XPCollection<T>)collections[propertyName];
        }
    }

    public class XPCollection<T> : BindingList<T>
    {
        private readonly Session session;

        public XPCollection(Session session)
        {
            this.session = session;
            AllowNew = true;
        }

        protected override object AddNewCore()
        {
            T item = (T)Activator.CreateInstance(typeof(T), session);
            Add(item);
            return item;
        }
    }
}
