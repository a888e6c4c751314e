/*
 * Resolves assemblies the runtime cannot find by loading them from an application folder named in
 * the registry. setCustomPath hooks the handler onto the current AppDomain's AssemblyResolve
 * event. The handler takes a version key from the CPL_CURVER environment variable or else the
 * per-user registry, reads that version's folder from the per-user key and then the machine key,
 * and loads the requested DLL from it only if this assembly references it by simple name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;

namespace SolriNia.Basics
{
	public static class LoadDLL
	{
		public static void setCustomPath(string path)
		{
			System.AppDomain currentDomain = AppDomain.CurrentDomain;
			currentDomain.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);
		}

		/// <summary>
		/// Load external library from .Net Path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		public static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
		{
			// 1. Check if environment variable is set
			string CPL_CURVER = System.Environment.GetEnvironmentVariable("CPL_CURVER");
			if (CPL_CURVER == null)
				CPL_CURVER = (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\NORSADEX\CPL", "CurVer", string.Empty);

			// HEKY_CURRENT_USER has first priority (over Application default path)
			string curVerPath = (string)Registry.GetValue(@"HKEY_CURRENT_USER\Software\NORSADEX\CPL\" + CPL_CURVER, "Applic", string.Empty);
			// An empty per-user folder value falls back to the machine-wide key for the same
			// version.
			if (string.IsNullOrEmpty(curVerPath))
				curVerPath = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\NORSADEX\CPL\" + CPL_CURVER, "Applic", string.Empty);


			// path 
			string path = (new DirectoryInfo(Environment.ExpandEnvironmentVariables(curVerPath))).FullName;

			// 3. Environment has referenced assemblies,
			Assembly thisExe;
			string filename = "";

			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			AssemblyName[] references = thisExe.GetReferencedAssemblies();
			foreach (AssemblyName reference in references)
			{
				if (reference.FullName.Substring(0, reference.FullName.IndexOf(",")) == args.Name.Substring(0, args.Name.IndexOf(",")))
				{
					filename = path + args.Name.Substring(0, args.Name.IndexOf(",")) + ".dll";
					return System.Reflection.Assembly.LoadFrom(filename);
				}
			}

			// Null tells the runtime that this handler could not supply the assembly.
			return null;
		}
	}

}
