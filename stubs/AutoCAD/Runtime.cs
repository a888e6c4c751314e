// Stand-in of AutoCAD's Autodesk.AutoCAD.Runtime and DatabaseServices types that the plug-in uses:
// the attributes by which the host finds the plug-in and its Lisp functions, the status bar's progress
// meter, and the typed values of a Lisp call. AutoCAD is not rebuilt; the host stand-in
// (Host/acad.exe) uses these types.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Runtime
{
	/// <summary>Marks a method as the Lisp function of the given name.</summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public sealed class LispFunctionAttribute : Attribute
	{
		public LispFunctionAttribute(string globalName) : this(globalName, globalName) { }
		public LispFunctionAttribute(string globalName, string localName) { GlobalName = globalName; LocalizedName = localName; }
		public string GlobalName { get; }
		public string LocalizedName { get; }
	}

	/// <summary>Names the class that the host creates and initialises when it loads the assembly.</summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ExtensionApplicationAttribute : Attribute
	{
		public ExtensionApplicationAttribute(Type type) { Type = type; }
		public Type Type { get; }
	}

	public interface IExtensionApplication
	{
		void Initialize();
		void Terminate();
	}

	/// <summary>The progress bar of the status bar: the stand-in prints its caption when it starts.</summary>
	public sealed class ProgressMeter
	{
		public void Start(string displayString) { Console.WriteLine(displayString); }
		public void SetLimit(int max) { }
		public void MeterProgress() { }
		public void Stop() { }
	}
}

namespace Autodesk.AutoCAD.DatabaseServices
{
	/// <summary>One value of a Lisp call: a result type code (5001 real, 5005 string, 5021 T, …) and its value.</summary>
	public struct TypedValue
	{
		public TypedValue(int typeCode) : this(typeCode, null) { }
		public TypedValue(int typeCode, object value) { TypeCode = (short)typeCode; Value = value; }
		public short TypeCode { get; }
		public object Value { get; }
		public override string ToString() => "(" + TypeCode + "," + Value + ")";
	}

	/// <summary>The list of typed values that a Lisp call passes or returns.</summary>
	public sealed class ResultBuffer : IEnumerable<TypedValue>, IDisposable
	{
		readonly List<TypedValue> _values = new List<TypedValue>();
		public ResultBuffer() { }
		public ResultBuffer(params TypedValue[] values) { _values.AddRange(values); }
		public void Add(TypedValue value) { _values.Add(value); }
		public void Add(object value) { _values.Add((TypedValue)value); }
		public TypedValue[] AsArray() { return _values.ToArray(); }
		public IEnumerator<TypedValue> GetEnumerator() { return _values.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
		public void Dispose() { }
	}
}
