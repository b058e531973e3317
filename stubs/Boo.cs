// Stand-in for the runtime of Boo and UnityScript (Boo.Lang.Runtime, UnityScript.Lang), the
// languages some scripts were converted from. No registry serves it; this is a small working
// replacement with only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b) { return a + b; }
		public static string op_Addition(string a, object b) { return a + b; }

		/// <summary>Addition and comparison of boxed numbers; whole numbers stay whole.</summary>
		public static object InvokeBinaryOperator(string operatorName, object a, object b)
		{
			double x = Convert.ToDouble(a, CultureInfo.InvariantCulture), y = Convert.ToDouble(b, CultureInfo.InvariantCulture);
			bool whole = a is int && b is int;
			switch (operatorName)
			{
				case "op_Addition": return whole ? (object)((int)a + (int)b) : x + y;
				case "op_GreaterThanOrEqual": return x >= y;
				case "op_GreaterThan": return x > y;
				case "op_LessThanOrEqual": return x <= y;
				case "op_LessThan": return x < y;
			}
			throw new MissingMethodException(operatorName);
		}

		public static bool ToBool(object value)
		{
			if (value == null) return false;
			if (value is bool b) return b;
			if (value is string s) return s.Length > 0;
			return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
		}

		/// <summary>Sets a property, or else a field, by name.</summary>
		public static void SetProperty(object target, string name, object value)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			PropertyInfo p = target.GetType().GetProperty(name, flags);
			if (p != null) p.SetValue(target, value);
			else target.GetType().GetField(name, flags).SetValue(target, value);
		}

		public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(System.Array a) { return a.Length; }
	}

	public class Array
	{
		List<object> items = new List<object>();

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public static implicit operator Array(string[] values) { return new Array { items = values.Cast<object>().ToList() }; }
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value) { return (int)value; }
		public static float parseFloat(string value) { return float.Parse(value, CultureInfo.InvariantCulture); }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Calls a method by name: a static one when target is a Type.</summary>
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo m = type.GetMethod(name, args.Select(a => a.GetType()).ToArray());
			return m.Invoke(m.IsStatic ? null : target, args);
		}
	}
}
