// Stand-in for the compiled resource table (resources.arsc): an id is turned into its name by
// reflection over the app's generated Resource class, and the name is looked up in the app's
// Resources folder (values*/*.xml for values, other folders for files), the way aapt would have
// compiled it. Value folders of the current language are read before values/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.Content.Res;

namespace Android.Host
{
	internal sealed class ResourceStore
	{
		readonly Dictionary<int, (string Kind, string Name)> _names = new Dictionary<int, (string, string)>();
		readonly Dictionary<(string Kind, string Name), int> _ids = new Dictionary<(string, string), int>();
		readonly Dictionary<string, Dictionary<(string, string), XElement>> _values = new Dictionary<string, Dictionary<(string, string), XElement>>(StringComparer.OrdinalIgnoreCase);
		internal readonly string Dir;
		internal string Locale;

		internal ResourceStore(Assembly app, string dir, string locale)
		{
			Dir = dir;
			Locale = locale;
			var name = app.GetName().Name;
			var resource = app.GetTypes().Where(t => t.Name == "Resource" && !t.IsNested).OrderBy(t => t.Namespace == name ? 0 : 1).FirstOrDefault();
			if (resource != null)
				Index(resource, _names, _ids);
			if (!Directory.Exists(dir))
				return;
			foreach (var folder in Directory.GetDirectories(dir, "values*"))
			{
				var values = _values[Path.GetFileName(folder)] = new Dictionary<(string, string), XElement>();
				foreach (var file in Directory.GetFiles(folder, "*.xml"))
				{
					foreach (var e in XDocument.Load(file).Root.Elements())
					{
						var kind = e.Name.LocalName == "item" ? (string)e.Attribute("type") : e.Name.LocalName;
						values[(Kind(kind), (string)e.Attribute("name"))] = e;
					}
				}
			}
		}

		internal static void Index(Type resource, Dictionary<int, (string, string)> names, Dictionary<(string, string), int> ids)
		{
			foreach (var nested in resource.GetNestedTypes())
			{
				foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
				{
					var value = (int)field.GetValue(null);
					names[value] = (nested.Name, field.Name);
					ids[(nested.Name, field.Name)] = value;
				}
			}
		}

		/// <summary>Maps an XML resource type to the name of its class in Resource.</summary>
		static string Kind(string xmlType)
		{
			switch (xmlType)
			{
				case "dimen": return "Dimension";
				case "string-array":
				case "integer-array":
				case "array": return "Array";
				case "bool": return "Boolean";
				case "drawable": return "Drawable";
				default: return xmlType == null ? null : char.ToUpperInvariant(xmlType[0]) + xmlType.Substring(1);
			}
		}

		internal (string Kind, string Name) Name(int id)
		{
			if (_names.TryGetValue(id, out var name))
				return name;
			throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
		}

		internal string NameOf(int id) => _names.TryGetValue(id, out var name) ? name.Name : null;

		internal int Id(string kind, string name) => _ids.TryGetValue((kind, name), out var id) ? id : 0;

		XElement Value(int id, string kind)
		{
			var name = Name(id);
			if (name.Kind != kind)
				throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " type " + name.Kind + " is not " + kind);
			return Value(kind, name.Name) ?? throw new Resources.NotFoundException(kind + " resource " + name.Name);
		}

		XElement Value(string kind, string name)
		{
			var parts = (Locale ?? "").Split('_', '-');
			var folders = new List<string>();
			if (parts.Length > 1)
				folders.Add("values-" + parts[0] + "-r" + parts[1]);
			folders.Add("values-" + parts[0]);
			folders.Add("values");
			// Only the language-and-region, language and default folders are tried, in that order,
			// whereas Android also weighs other qualifiers such as density or night mode.
			foreach (var folder in folders)
			{
				if (_values.TryGetValue(folder, out var values) && values.TryGetValue((kind, name), out var e))
					return e;
			}
			return null;
		}

		/// <summary>Follows @type/name references to the text they name.</summary>
		string Text(string text, string kind)
		{
			if (text.StartsWith("@") && !text.StartsWith("@android:") && text.Contains("/"))
			{
				var slash = text.IndexOf('/');
				var refKind = Kind(text.Substring(1, slash - 1).Replace("+", ""));
				var e = Value(refKind, text.Substring(slash + 1)) ?? throw new Resources.NotFoundException(text);
				return Text(Unescape(e), refKind);
			}
			return text;
		}

		/// <summary>Android string rules: whitespace collapses outside quotes, quotes go, backslash escapes apply.</summary>
		internal static string Unescape(XElement e)
		{
			var raw = e.Value;
			var sb = new StringBuilder();
			bool quoted = false, space = false;
			for (int i = 0; i < raw.Length; i++)
			{
				var c = raw[i];
				if (c == '\\' && i + 1 < raw.Length)
				{
					c = raw[++i];
					if (c == 'u' && i + 4 < raw.Length)
					{
						sb.Append((char)int.Parse(raw.Substring(i + 1, 4), NumberStyles.HexNumber));
						i += 4;
					}
					else
						sb.Append(c == 'n' ? '\n' : c == 't' ? '\t' : c);
					space = false;
				}
				else if (c == '"')
					quoted = !quoted;
				else if (!quoted && char.IsWhiteSpace(c))
				{
					if (!space && sb.Length > 0)
						sb.Append(' ');
					space = true;
				}
				else
				{
					sb.Append(c);
					space = false;
				}
			}
			if (space && sb.Length > 0)
				sb.Length--;
			return sb.ToString();
		}

		internal string String(int id) => Text(Unescape(Value(id, "String")), "String");

		internal string String(string text) => text == null ? null : Text(text, "String");

		internal string[] Array(int id) => Value(id, "Array").Elements("item").Select(i => Text(Unescape(i), "String")).ToArray();

		internal int Color(int id) => ParseColor(Text(Value(id, "Color").Value.Trim(), "Color"));

		internal static int ParseColor(string text)
		{
			if (text.StartsWith("@android:color/"))
				return text.EndsWith("white") ? -1 : text.EndsWith("black") ? unchecked((int)0xff000000) : 0;
			var hex = text.TrimStart('#');
			if (hex.Length <= 4)
				hex = string.Concat(hex.Select(c => new string(c, 2)));
			if (hex.Length == 6)
				hex = "ff" + hex;
			return (int)uint.Parse(hex, NumberStyles.HexNumber);
		}

		internal float Dimension(int id) => ParseDimension(Text(Value(id, "Dimension").Value.Trim(), "Dimension"));

		internal static float ParseDimension(string text)
		{
			var unit = new string(text.Where(char.IsLetter).ToArray());
			var value = float.Parse(text.Substring(0, text.Length - unit.Length), CultureInfo.InvariantCulture);
			var metrics = Resources.Metrics;
			switch (unit)
			{
				case "dp":
				case "dip": return value * metrics.Density;
				case "sp": return value * metrics.ScaledDensity;
				case "pt": return value * metrics.Xdpi / 72;
				case "in": return value * metrics.Xdpi;
				case "mm": return value * metrics.Xdpi / 25.4f;
				default: return value;
			}
		}

		/// <summary>The file of a file resource (layout, drawable, xml …), its name matched without regard to case.</summary>
		internal string File(int id, string kind)
		{
			var name = Name(id);
			if (name.Kind != kind)
				throw new Resources.NotFoundException("Resource ID #0x" + id.ToString("x") + " type " + name.Kind + " is not " + kind);
			return File(kind, name.Name) ?? throw new Resources.NotFoundException(kind.ToLowerInvariant() + "/" + name.Name);
		}

		internal string File(string kind, string name)
		{
			if (!Directory.Exists(Dir))
				return null;
			var folder = kind.ToLowerInvariant();
			return Directory.GetDirectories(Dir, folder + "*").Where(d => Path.GetFileName(d).Split('-')[0] == folder)
				.SelectMany(Directory.GetFiles)
				.FirstOrDefault(f => string.Equals(Path.GetFileName(f).Split('.')[0], name, StringComparison.OrdinalIgnoreCase));
		}
	}
}
