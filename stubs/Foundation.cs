// Stand-in for Xamarin.Mac's Foundation: only what DebugLogSettings calls; plist-cil reads the file.
using P = Claunia.PropertyList;

namespace Foundation
{
	public class NSObject
	{
		/// <summary>
		/// Booleans become plain NSObject here; Foundation reads them as NSNumber.
		/// </summary>
		internal static NSObject Wrap(P.NSObject value) => value switch
		{
			null => null,
			P.NSDictionary dictionary => new NSDictionary { Dictionary = dictionary },
			P.NSString text => new NSString(text.Content),
			P.NSNumber number when !number.isBoolean() => new NSNumber { UInt64Value = (ulong)number.ToLong() },
			_ => new NSObject()
		};
	}

	public static class NSMutableDictionary
	{
		public static NSDictionary FromFile(string path) =>
			System.IO.File.Exists(path) ? NSObject.Wrap(P.PropertyListParser.Parse(path)) as NSDictionary : null;
	}

	public class NSDictionary : NSObject
	{
		internal P.NSDictionary Dictionary;
		public NSObject this[string key] => Wrap(Dictionary.ObjectForKey(key));
		public NSObject ObjectForKey(NSString key) => this[(string)key];
	}

	public class NSString(string content) : NSObject
	{
		readonly string content = content;
		public static explicit operator string(NSString value) => value?.content;
	}

	public class NSNumber : NSObject
	{
		public ulong UInt64Value { get; init; }
	}
}
