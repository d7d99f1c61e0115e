// Stand-in for DevExpress.Xpo (not served by any registry): only the types and members that src/
// uses. Its data layer reads an XML data file: each element below the root is one object, the
// element name is the persistent class's name, the attributes are property values (invariant
// culture), and a reference property holds the key of the object it points to. Each new session
// reads the file anew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace DevExpress.Xpo
{
    /// <summary>Marks the property that identifies a persistent object.</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class KeyAttribute : Attribute { }

    public abstract class XPLiteObject
    {
        protected XPLiteObject(Session session)
        {
            Session = session;
        }

        [Browsable(false)]
        public Session Session { get; }
    }

    public class XmlDataLayer
    {
        Dictionary<string, Type> persistentTypes;

        public XmlDataLayer(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public virtual XDocument ReadDocument()
        {
            return XDocument.Load(FileName);
        }

        internal List<object> Load(Session session)
        {
            if (persistentTypes == null)
                persistentTypes = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.GlobalAssemblyCache).SelectMany(TypesOf)
                    .Where(t => typeof(XPLiteObject).IsAssignableFrom(t) && !t.IsAbstract)
                    .GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());
            List<object> objects = new List<object>();
            Dictionary<Tuple<Type, object>, object> byKey = new Dictionary<Tuple<Type, object>, object>();
            List<Action> references = new List<Action>();
            foreach (XElement element in ReadDocument().Root.Elements())
            {
                if (!persistentTypes.TryGetValue(element.Name.LocalName, out Type type))
                    throw new InvalidDataException("No persistent class is named " + element.Name.LocalName);
                object obj = Activator.CreateInstance(type, session);
                objects.Add(obj);
                foreach (XAttribute attribute in element.Attributes())
                {
                    PropertyInfo property = type.GetProperty(attribute.Name.LocalName)
                        ?? throw new InvalidDataException(type.Name + " has no property " + attribute.Name.LocalName);
                    if (typeof(XPLiteObject).IsAssignableFrom(property.PropertyType))
                    {
                        object key = Parse(attribute.Value, KeyOf(property.PropertyType).PropertyType);
                        references.Add(() => property.SetValue(obj, byKey[Tuple.Create(property.PropertyType, key)]));
                    }
                    else
                        property.SetValue(obj, Parse(attribute.Value, property.PropertyType));
                }
                PropertyInfo keyProperty = KeyOf(type);
                if (keyProperty != null)
                    byKey[Tuple.Create(type, keyProperty.GetValue(obj))] = obj;
            }
            references.ForEach(setReference => setReference());
            return objects;
        }

        static PropertyInfo KeyOf(Type type)
        {
            return type.GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
        }

        static object Parse(string text, Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(Guid))
                return Guid.Parse(text);
            if (type.IsEnum)
                return Enum.Parse(type, text);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        static IEnumerable<Type> TypesOf(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }

    public class Session
    {
        readonly List<object> objects;

        public Session(XmlDataLayer dataLayer)
        {
            // Unlike XPO, which fetches objects from the store when a query or collection needs
            // them, this stub's session reads and builds every object of the data file once, when
            // it is created.
            objects = dataLayer?.Load(this) ?? new List<object>();
        }

        internal IEnumerable<T> GetObjects<T>()
        {
            return objects.OfType<T>();
        }
    }

    public class UnitOfWork : Session
    {
        public UnitOfWork(XmlDataLayer dataLayer) : base(dataLayer) { }
    }

    public static class XpoDefault
    {
        static XmlDataLayer dataLayer;
        static Session session;

        /// <summary>Setting the data layer starts the default session anew on it.</summary>
        public static XmlDataLayer DataLayer
        {
            get { return dataLayer; }
            set { dataLayer = value; session = null; }
        }

        public static Session Session => session ?? (session = new Session(dataLayer));
    }

    public class XPCollection<T> : List<T>
    {
        /// <summary>
        /// Unlike XPO's XPCollection, which loads its objects when first accessed, this copies the
        /// session's objects of type T once, at construction.
        /// </summary>
        public XPCollection(Session session) : base(session.GetObjects<T>()) { }
    }

    /// <summary>
    /// XPO's XPQuery is an IQueryable whose LINQ is turned into queries on the store; this stub is
    /// only IEnumerable, so LINQ on it runs in memory over the session's objects.
    /// </summary>
    public class XPQuery<T> : IEnumerable<T>
    {
        readonly Session session;

        public XPQuery(Session session)
        {
            this.session = session;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return session.GetObjects<T>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
