// Stand-in for the Android API: the app's resources, and namespaces the app imports but uses nothing from
using Android.Content;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content.Res
{
    // The app's Resource class and the resource files packed into its assembly
    internal class Resources
    {
        private readonly Type resource;

        internal Resources(Context context)
        {
            resource = context.GetType().Assembly.GetTypes().First(type => type.Name == "Resource" && !type.IsNested);
        }

        // The id that Resource.Id gives a name; 0 for a name that it has not
        internal int Id(string name)
        {
            FieldInfo field = name == null ? null : resource.GetNestedType("Id").GetField(name);
            return field == null ? 0 : (int)field.GetValue(null);
        }

        internal string Name(string kind, int value)
        {
            return resource.GetNestedType(kind).GetFields().First(field => (int)field.GetValue(null) == value).Name;
        }

        internal XDocument Xml(string folder, string name)
        {
            using (Stream stream = resource.Assembly.GetManifestResourceStream(resource.Namespace + ".Resources." + folder + "." + name + ".xml"))
            {
                return XDocument.Load(stream);
            }
        }
    }
}

namespace Android.Preferences
{
    internal static class Namespace
    {
    }
}

namespace Android.Runtime
{
    internal static class Namespace
    {
    }
}
