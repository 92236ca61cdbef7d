// Stand-in for the Java side of Mono.Android (Java.Lang, Java.IO, Java.Interop): plain .NET objects.
using System;

namespace Java.Lang
{
	public interface ICharSequence
	{
		int Length();
	}

	public class Object : IDisposable
	{
		internal object Value;

		/// <summary>
		/// Always zero in this stub, unlike Mono.Android, where a live object carries its JNI
		/// reference here.
		/// </summary>
		public IntPtr Handle { get; } = IntPtr.Zero;

		/// <summary>
		/// Wraps the int in a plain Object holding the value, unlike Mono.Android, which gives a
		/// Java.Lang.Integer.
		/// </summary>
		public static implicit operator Object(int value) => new Object { Value = value };
		public static implicit operator Object(string value) => value == null ? null : new Java.Lang.String(value);

		public override string ToString() => Value != null ? Value.ToString() : base.ToString();

		public override bool Equals(object obj) => Value != null && obj is Object o ? Value.Equals(o.Value) : base.Equals(obj);

		public override int GetHashCode() => Value != null ? Value.GetHashCode() : base.GetHashCode();

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Does nothing in this stub, unlike Mono.Android, which releases the object's JNI
		/// reference.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public sealed class Class : Object
	{
		internal System.Type Type;

		public static Class FromType(System.Type type) => new Class { Type = type };
	}

	public sealed class String : Object, ICharSequence
	{
		public String(string value)
		{
			Value = value;
		}

		public int Length() => ((string)Value).Length;
	}

	public class Throwable : System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
	}

	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException() { }
		public RuntimeException(string message) : base(message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
	}

	public class IllegalStateException : RuntimeException
	{
		public IllegalStateException(string message) : base(message) { }
	}
}

namespace Java.IO
{
	public class IOException : Java.Lang.Exception
	{
		public IOException(string message) : base(message) { }
	}

	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
	}

	public class File : Java.Lang.Object
	{
		public static readonly string Separator = "/";

		public File(string path)
		{
			Path = path;
		}

		public File(File parent, string child) : this(System.IO.Path.Combine(parent.Path, child)) { }

		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath(Path);

		public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

		public bool Mkdirs()
		{
			if (Exists())
				return false;
			System.IO.Directory.CreateDirectory(Path);
			return true;
		}

		public override string ToString() => Path;
	}
}

namespace Java.Util
{
	/// <summary>The device's locale is the setting ARC_LOCALE (default en_US).</summary>
	public sealed class Locale : Java.Lang.Object
	{
		public Locale(string language) : this(language, "") { }

		public Locale(string language, string country)
		{
			Language = language.ToLowerInvariant();
			Country = country.ToUpperInvariant();
		}

		public static Locale Default
		{
			get
			{
				var parts = Android.Host.Device.Current.Setting("ARC_LOCALE", "en_US").Split('_', '-');
				return new Locale(parts[0], parts.Length > 1 ? parts[1] : "");
			}
		}

		public string Language { get; }
		public string Country { get; }
		public string DisplayCountry => Country.Length == 0 ? "" : new System.Globalization.RegionInfo(Country).EnglishName;

		public override string ToString() => Country.Length == 0 ? Language : Language + "_" + Country;
	}
}

namespace Java.Interop
{
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
	public sealed class ExportAttribute : Attribute
	{
		public ExportAttribute() { }
		/// <summary>
		/// The name is dropped, unlike Mono.Android, whose attribute keeps it in Name.
		/// </summary>
		public ExportAttribute(string name) { }
	}
}
