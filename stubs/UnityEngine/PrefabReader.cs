// Not a Unity type: reads the stand-in's plain text prefab into an asset GameObject tree.
// One GameObject a line, children indented two spaces:
//   Name [layer=13] [tag=Player] [inactive]: ComponentType(field=value; field=value), Other
// Values set public fields or properties; a GameObject or component field takes a path from the
// prefab's root ("." for the root itself); Vector3 is written "x,y,z".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class PrefabReader
    {
        private static readonly Dictionary<string, Type> sTypes = new Dictionary<string, Type>();

        private struct Reference
        {
            public Component target;
            public MemberInfo member;
            public string path;
        }

        public static GameObject Read(string name, string[] lines)
        {
            GameObject root = null;
            List<GameObject> stack = new List<GameObject>();
            List<Reference> references = new List<Reference>();
            foreach (string raw in lines)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                GameObject go = ReadLine(raw.Trim(), references);
                if (root == null)
                {
                    root = go;
                    root.name = name;
                }
                else
                {
                    go.transform.SetParent(stack[depth - 1].transform, false);
                }
                stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go);
            }
            foreach (Reference r in references)
            {
                Transform t = r.path == "." ? root.transform : root.transform.Find(r.path);
                Type type = MemberType(r.member);
                object value = type == typeof(GameObject) ? (object)t.gameObject : t.GetComponent(type);
                SetMember(r.target, r.member, value);
            }
            return root;
        }

        private static GameObject ReadLine(string line, List<Reference> references)
        {
            int colon = IndexOutside(line, ':');
            string head = colon < 0 ? line : line.Substring(0, colon);
            int bracket = head.IndexOf('[');
            string name = (bracket < 0 ? head : head.Substring(0, bracket)).Trim();
            GameObject go = new GameObject(name, !head.Contains("[inactive]"), true);
            foreach (string tagPart in head.Split('['))
            {
                string part = tagPart.TrimEnd(' ', ']');
                if (part.StartsWith("layer="))
                {
                    go.layer = int.Parse(part.Substring(6), CultureInfo.InvariantCulture);
                }
                else if (part.StartsWith("tag="))
                {
                    go.tag = part.Substring(4);
                }
            }
            if (colon < 0)
            {
                return go;
            }
            foreach (string spec in SplitOutside(line.Substring(colon + 1), ','))
            {
                int open = spec.IndexOf('(');
                string typeName = (open < 0 ? spec : spec.Substring(0, open)).Trim();
                Component c = typeName == "Transform" ? go.transform : go.AddComponentQuiet(FindType(typeName));
                if (open < 0)
                {
                    continue;
                }
                string body = spec.Substring(open + 1, spec.LastIndexOf(')') - open - 1);
                foreach (string assignment in body.Split(';'))
                {
                    int eq = assignment.IndexOf('=');
                    if (eq < 0)
                    {
                        continue;
                    }
                    MemberInfo member = FindMember(c.GetType(), assignment.Substring(0, eq).Trim());
                    string value = assignment.Substring(eq + 1).Trim();
                    Type type = MemberType(member);
                    if (typeof(Object).IsAssignableFrom(type))
                    {
                        references.Add(new Reference { target = c, member = member, path = value });
                    }
                    else
                    {
                        SetMember(c, member, Parse(value, type));
                    }
                }
            }
            return go;
        }

        private static object Parse(string value, Type type)
        {
            if (type == typeof(string))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, value);
            }
            if (type == typeof(Vector3))
            {
                string[] p = value.Split(',');
                return new Vector3(F(p[0]), F(p[1]), p.Length > 2 ? F(p[2]) : 0f);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        private static float F(string s)
        {
            return float.Parse(s.Trim(), CultureInfo.InvariantCulture);
        }

        private static Type FindType(string name)
        {
            Type found;
            if (!sTypes.TryGetValue(name, out found))
            {
                foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                {
                    foreach (Type t in SafeTypes(a))
                    {
                        if (t.Name == name && typeof(Component).IsAssignableFrom(t))
                        {
                            found = t;
                        }
                    }
                }
                if (found == null)
                {
                    throw new ArgumentException("No component type named " + name);
                }
                sTypes[name] = found;
            }
            return found;
        }

        private static Type[] SafeTypes(Assembly a)
        {
            try
            {
                return a.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return Array.FindAll(e.Types, t => t != null);
            }
        }

        private static MemberInfo FindMember(Type type, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f;
                }
                PropertyInfo p = t.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    return p;
                }
            }
            throw new ArgumentException(type.Name + " has no member " + name);
        }

        private static Type MemberType(MemberInfo member)
        {
            return member is FieldInfo ? ((FieldInfo)member).FieldType : ((PropertyInfo)member).PropertyType;
        }

        private static void SetMember(object target, MemberInfo member, object value)
        {
            if (member is FieldInfo)
            {
                ((FieldInfo)member).SetValue(target, value);
            }
            else
            {
                ((PropertyInfo)member).SetValue(target, value, null);
            }
        }

        private static int IndexOutside(string s, char c)
        {
            int depth = 0;
            for (int i = 0; i < s.Length; i++)
            {
                depth += s[i] == '(' ? 1 : (s[i] == ')' ? -1 : 0);
                if (s[i] == c && depth == 0)
                {
                    return i;
                }
            }
            return -1;
        }

        private static List<string> SplitOutside(string s, char c)
        {
            List<string> parts = new List<string>();
            int i;
            while ((i = IndexOutside(s, c)) >= 0)
            {
                parts.Add(s.Substring(0, i));
                s = s.Substring(i + 1);
            }
            if (s.Trim().Length > 0)
            {
                parts.Add(s);
            }
            return parts;
        }
    }
}
