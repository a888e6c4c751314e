// Stand-in of the AutoCAD host program (acad.exe). AutoCAD is not rebuilt; this does the host's part
// and no more: it loads the plug-in, opens the drawing file, creates the plug-in's ExtensionApplication
// and calls Initialize, then runs each call it is given (a Lisp call, a dialog class to open, or a public
// static method, as the CAD side would), prints what comes back, and saves the drawing on exit. It
// answers the plug-in's own Lisp calls (Application.Invoke).
//   mono acad.exe <plugin.dll> [--drawing <file>] [call ...]     (no call given: one call a line on stdin)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace AcadHost
{
	static class Program
	{
		static Assembly _plugin;
		static readonly Dictionary<string, MethodInfo> _lispFunctions = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();
		static Exception _uiError;

		[STAThread]
		static int Main(string[] args)
		{
			string pluginPath = null, drawing = null;
			var calls = new List<string>();
			for (int i = 0; i < args.Length; i++)
			{
				if (args[i] == "--drawing" && i + 1 < args.Length) drawing = args[++i];
				else if (pluginPath == null) pluginPath = args[i];
				else calls.Add(args[i]);
			}
			if (pluginPath == null)
			{
				Console.Error.WriteLine("usage: mono acad.exe <plugin.dll> [--drawing <file>] [call ...]");
				return 1;
			}

			// An exception in a dialog's event handler closes the open dialogs and is reported as the call's error.
			System.Windows.Forms.Application.ThreadException += (s, e) =>
			{
				_uiError = _uiError ?? e.Exception;
				foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.Modal).ToList()) form.Close();
			};

			Type[] types;
			try
			{
				_plugin = Assembly.LoadFrom(Path.GetFullPath(pluginPath));
				types = LoadableTypes(_plugin);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("; error: cannot load " + pluginPath + ": " + Unwrap(ex).Message);
				return 1;
			}
			foreach (var type in types)
				foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					foreach (LispFunctionAttribute attr in method.GetCustomAttributes(typeof(LispFunctionAttribute), false))
						if (!_lispFunctions.ContainsKey(attr.GlobalName)) _lispFunctions.Add(attr.GlobalName, method);

			Application.LispHandler = InvokeLisp;
			Document doc = drawing == null ? null : Application.DocumentManager.Open(drawing);

			IExtensionApplication app = null;
			var ext = (ExtensionApplicationAttribute)_plugin.GetCustomAttributes(typeof(ExtensionApplicationAttribute), false).FirstOrDefault();
			if (ext == null) Console.WriteLine("; " + Path.GetFileName(pluginPath) + " names no ExtensionApplication");
			else Run(() => { app = (IExtensionApplication)Activator.CreateInstance(ext.Type); app.Initialize(); });

			if (calls.Count > 0)
				foreach (var call in calls) Call(call);
			else
				for (string line; (line = Console.In.ReadLine()) != null; )
					if (line.Trim().Length > 0) Call(line);

			// As the CAD system's message loop would, let work that the plug-in started in the
			// background finish and show itself (it calls back on this thread) for a second.
			for (var end = DateTime.Now.AddSeconds(1); DateTime.Now < end; System.Threading.Thread.Sleep(20))
				System.Windows.Forms.Application.DoEvents();
			if (app != null) Run(app.Terminate);
			if (doc != null) Run(() => doc.Database.SaveAs(doc.Name));
			Console.Out.Flush();
			Environment.Exit(0);
			return 0;
		}

		static Type[] LoadableTypes(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException ex)
			{
				foreach (var le in ex.LoaderExceptions.Where(e => e != null).Select(e => e.Message).Distinct())
					Console.WriteLine("; warning: " + le);
				return ex.Types.Where(t => t != null).ToArray();
			}
		}

		/// <summary>Runs one call and prints its result.</summary>
		static void Call(string text)
		{
			Run(() =>
			{
				var forms = LispReader.ReadAll(text.Trim());
				if (forms.Count == 0) return null;
				if (forms[0] is List<object> list)
				{
					if (forms.Count > 1) throw new FormatException("extra input after the call: " + text);
					if (list.Count == 0 || !(list[0] is Symbol function)) throw new FormatException("bad function: " + LispPrinter.Format(list.FirstOrDefault()));
					return CallLisp(function.Name, list.Skip(1).ToList());
				}
				if (forms[0] is Symbol name && name.Name.Contains("."))
					return CallByName(name.Name, forms.Skip(1).ToList());
				throw new MissingMethodException("no function definition: " + LispPrinter.Format(forms[0]));
			});
		}

		static void Run(Action action) { Run(() => { action(); return null; }); }

		/// <summary>Runs a step and prints what it gives, or "; error: " and the message where it (or a dialog it opened) threw.</summary>
		static void Run(Func<string> step)
		{
			try
			{
				_uiError = null;
				string result = step();
				if (_uiError != null) throw _uiError;
				if (result != null) Console.WriteLine(result);
			}
			catch (Exception ex)
			{
				Console.WriteLine("; error: " + Unwrap(ex).Message);
				// Under Mono an exception that leaves a dialog's message loop leaves a quit message queued: drain it.
				if (System.Windows.Forms.Application.MessageLoop) System.Windows.Forms.Application.DoEvents();
			}
		}

		static Exception Unwrap(Exception ex)
		{
			while (ex is TargetInvocationException && ex.InnerException != null) ex = ex.InnerException;
			return ex;
		}

		/// <summary>A [LispFunction] call: the arguments as a ResultBuffer, one instance per declaring class.</summary>
		static string CallLisp(string name, List<object> args)
		{
			if (!_lispFunctions.TryGetValue(name, out var method))
				throw new MissingMethodException("no function definition: " + name.ToUpperInvariant());
			foreach (var arg in args)
				if (arg is Symbol s) throw new ArgumentException("bad argument: symbol " + s.Name + " (only strings, numbers, T, nil and lists are passed)");
			object result = method.Invoke(Target(method), new object[] { LispReader.ToResultBuffer(args) });
			return method.ReturnType == typeof(void) ? "nil" : LispPrinter.Format(result);
		}

		/// <summary>The instance of the method's class that its calls share (null for a static method).</summary>
		static object Target(MethodInfo method)
		{
			object target = null;
			if (!method.IsStatic && !_instances.TryGetValue(method.DeclaringType, out target))
				_instances.Add(method.DeclaringType, target = Activator.CreateInstance(method.DeclaringType));
			return target;
		}

		/// <summary>
		/// A Lisp call from the plug-in (Application.Invoke): the plug-in's own [LispFunction]s, and the
		/// CAD side's cpl_version, which gives the environment variable CPL_VERSION ("2015.3": main
		/// version and release), nil where unset. Any other function gives nil.
		/// </summary>
		static ResultBuffer InvokeLisp(ResultBuffer call)
		{
			var values = call?.AsArray() ?? new TypedValue[0];
			string name = values.Length > 0 ? values[0].Value as string : null;
			if (string.Equals(name, "cpl_version", StringComparison.OrdinalIgnoreCase))
			{
				string version = Environment.GetEnvironmentVariable("CPL_VERSION");
				return string.IsNullOrEmpty(version) ? null : new ResultBuffer(new TypedValue(LispReader.RTSTR, version));
			}
			if (name == null || !_lispFunctions.TryGetValue(name, out var method)) return null;
			var args = values.Length > 1 ? new ResultBuffer(values.Skip(1).ToArray()) : null;
			object r = method.Invoke(Target(method), new object[] { args });
			switch (r)
			{
				case null: case false: return null;
				case ResultBuffer rb: return rb;
				case true: return new ResultBuffer(new TypedValue(LispReader.RTT, true));
				case string s: return new ResultBuffer(new TypedValue(LispReader.RTSTR, s));
				case double d: return new ResultBuffer(new TypedValue(LispReader.RTREAL, d));
				case short n: return new ResultBuffer(new TypedValue(LispReader.RTSHORT, n));
				case int i: return new ResultBuffer(new TypedValue(LispReader.RTLONG, i));
				default: throw new ArgumentException("no Lisp value for " + r.GetType().Name);
			}
		}

		/// <summary>As the CAD side: a dialog class is opened (new, then ShowDialog), a public static method is called.</summary>
		static string CallByName(string fullName, List<object> args)
		{
			var type = _plugin.GetType(fullName, false);
			if (type != null && args.Count == 0) return OpenDialog(type);

			int dot = fullName.LastIndexOf('.');
			type = _plugin.GetType(fullName.Substring(0, dot), false);
			string methodName = fullName.Substring(dot + 1);
			var methods = type?.GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name == methodName).ToList();
			if (methods == null || methods.Count == 0) throw new MissingMethodException("no function definition: " + fullName);
			var method = methods.FirstOrDefault(m => m.GetParameters().Length == args.Count)
				?? throw new ArgumentException((args.Count < methods[0].GetParameters().Length ? "too few" : "too many") + " arguments: " + fullName);
			var parameters = method.GetParameters();
			var values = new object[args.Count];
			for (int i = 0; i < args.Count; i++) values[i] = ToParameter(args[i], parameters[i].ParameterType);
			object result = method.Invoke(null, values);
			return method.ReturnType == typeof(void) ? "nil" : LispPrinter.Format(result);
		}

		static string OpenDialog(Type type)
		{
			var show = type.GetMethod("ShowDialog", Type.EmptyTypes) ?? throw new ArgumentException(type.FullName + " is not a dialog");
			object dlg;
			if (type.GetConstructor(Type.EmptyTypes) != null) dlg = Activator.CreateInstance(type);
			else if (type.GetConstructor(new[] { typeof(IntPtr) }) != null) dlg = Activator.CreateInstance(type, IntPtr.Zero);
			else if (type.GetConstructor(new[] { typeof(int) }) != null) dlg = Activator.CreateInstance(type, 0);
			else throw new MissingMethodException(type.FullName + " has no public constructor () or (handle)");
			try
			{
				string text = "DialogResult: " + show.Invoke(dlg, null);
				var field = type.GetField("m_ret", BindingFlags.Public | BindingFlags.Instance);
				var property = field == null ? type.GetProperty("m_ret", BindingFlags.Public | BindingFlags.Instance) : null;
				if (field != null) text += Environment.NewLine + "m_ret: " + LispPrinter.Format(field.GetValue(dlg));
				else if (property != null) text += Environment.NewLine + "m_ret: " + LispPrinter.Format(property.GetValue(dlg));
				return text;
			}
			finally { (dlg as IDisposable)?.Dispose(); }
		}

		/// <summary>A Lisp atom converted to a parameter's type: T/nil to bool (nil also to null), numbers and strings by Convert.</summary>
		static object ToParameter(object arg, Type type)
		{
			if (!(arg is TypedValue tv)) throw new ArgumentException("bad argument type: " + LispPrinter.Format(arg) + " (only atoms are passed to a method)");
			if (type == typeof(TypedValue)) return tv;
			var target = Nullable.GetUnderlyingType(type) ?? type;
			if (tv.TypeCode == LispReader.RTNIL)
				return target == typeof(bool) ? (object)false : !type.IsValueType || target != type ? null : throw new ArgumentException("bad argument type: nil for " + type.Name);
			if (tv.TypeCode == LispReader.RTT)
				return target == typeof(bool) ? (object)true : throw new ArgumentException("bad argument type: T for " + type.Name);
			if (target == typeof(object)) return tv.Value;
			if (target.IsEnum)
				return tv.Value is string s ? Enum.Parse(target, s, true) : Enum.ToObject(target, Convert.ToInt32(tv.Value, CultureInfo.InvariantCulture));
			return Convert.ChangeType(tv.Value, target, CultureInfo.InvariantCulture);
		}
	}
}
