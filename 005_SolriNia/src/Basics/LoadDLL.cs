/*
 * Registers an assembly resolver that loads referenced assemblies from an installation directory
 * found through an environment variable or the registry. When a name fails to resolve, the handler
 * reads the current version, looks up its Applic directory, and loads the DLL from there if the
 * requested simple name matches one the executing assembly references; otherwise it returns null.
 */
using System;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace SolriNia.Basics
{
    public static class LoadDLL
    {
        public static void setCustomPath(string path)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Each call adds another handler, so calling this twice makes the lookup run twice for
            // each failed resolution.
            currentDomain.AssemblyResolve += new ResolveEventHandler(MyResolveEventHandler);
        }

        public static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string sCurVer = Environment.GetEnvironmentVariable("CPL_CURVER");
            // The environment variable takes precedence; the registry value is read only when the
            // variable is unset.
            if (sCurVer == null) sCurVer = (string)Registry.GetValue(
                "HKEY_CURRENT_USER\\Software\\NORSADEX\\CPL", "CurVer", string.Empty);

            string stemp = (string)Registry.GetValue(
                "HKEY_CURRENT_USER\\Software\\NORSADEX\\CPL\\" + sCurVer, 
                "Applic", string.Empty);

            // The machine-wide key is the fallback when the per-user Applic value is missing or
            // empty.
            if (string.IsNullOrEmpty(stemp)) stemp = (string)Registry.GetValue(
                "HKEY_LOCAL_MACHINE\\Software\\NORSADEX\\CPL\\" + sCurVer,
                "Applic", string.Empty);

            DirectoryInfo path = new DirectoryInfo(Environment.ExpandEnvironmentVariables(stemp));
            string CPLpath = path.FullName;

            Assembly MyAssembly, objExecutingAssemblies;
            string strTempAssmbPath = "";

            objExecutingAssemblies = Assembly.GetExecutingAssembly();
            AssemblyName[] arrReferencedAssmbNames =
            objExecutingAssemblies.GetReferencedAssemblies();


            foreach (AssemblyName strAssmbName in arrReferencedAssmbNames)
            {
                // Only the part before the first comma is compared, so version, culture and key
                // token are ignored.
                if (strAssmbName.FullName.Substring(0, strAssmbName.FullName.IndexOf(",")) ==
                args.Name.Substring(0, args.Name.IndexOf(",")))
                {
                    // The name is appended directly to the directory's full path: directory "X\"
                    // and name "Foo" give "X\Foo.dll".
                    strTempAssmbPath = CPLpath + args.Name.Substring(0,
                    args.Name.IndexOf(",")) + ".dll";

                    MyAssembly = Assembly.LoadFrom(strTempAssmbPath);

                    return MyAssembly;
                }
            }
            return null;
        }
    }
}
